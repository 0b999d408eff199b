namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties used to configure a field metadata.
/// </summary>
public interface IFieldMetaData
{
    /// <summary>
    /// Gets the field name.
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Gets the category of the field.
    /// </summary>
    string Category { get; }

    /// <summary>
    /// Gets the display options for the field.
    /// </summary>
    string Display { get; }

    /// <summary>
    /// Gets the filter for the field.
    /// </summary>
    string Filter { get; }

    /// <summary>
    /// Gets the display name of the field.
    /// </summary>
    string DisplayName { get; }
}
