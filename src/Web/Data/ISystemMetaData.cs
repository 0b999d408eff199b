/*
 * Supplies one field metadata entry for each ISystemData property, named after it with a Field
 * suffix. Each entry gives a name, category, display option, filter and display name.
 */
namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information about visibility of fields.
/// </summary>
public interface ISystemMetaData
{
    IFieldMetaData SystemTypeField { get; }

    IFieldMetaData TitleField { get; }

    IFieldMetaData SystemCodeField { get; }

    IFieldMetaData SystemThicknessField { get; }

    IFieldMetaData SystemWeightField { get; }

    IFieldMetaData SystemInstalledCostField { get; }

    IFieldMetaData SystemIdField { get; }

    IFieldMetaData CompositionIdField { get; }

    IFieldMetaData AirborneRwField { get; }

    IFieldMetaData AirborneRwCtrField { get; }
}
