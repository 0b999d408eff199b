namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information about visibility of fields for
/// external, structural wall systems
/// </summary>
public interface IExternalStructuralWallSystemMetaData : ISystemMetaData
{
    /// <summary>
    /// Field entries match the external structural wall data interface one to one.
    /// </summary>
    IFieldMetaData FireFpField { get; }

    IFieldMetaData FireFrl1Field { get; }

    IFieldMetaData TotalRValueSField { get; }

    IFieldMetaData Lining1Type1Field { get; }

    IFieldMetaData Centre1Type1Field { get; }

    IFieldMetaData Centre2Type1Field { get; }
}
