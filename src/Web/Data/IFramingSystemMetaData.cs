/*
 * Gives one field metadata entry for each property of the framing system data, named after that
 * property with a Field suffix. Callers use it to find how a framing value is categorised,
 * displayed and filtered.
 */
namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information about visibility of fields for
/// framing systems.
/// </summary>
public interface IFramingSystemMetaData
{
    /// <summary>
    /// This interface stands alone rather than extending ISystemMetaData, so the shared fields are
    /// repeated here and must be kept in step with IFramingSystemData by hand.
    /// </summary>
    IFieldMetaData SystemTypeField { get; }

    IFieldMetaData TitleField { get; }

    IFieldMetaData FramingCodeField { get; }

    IFieldMetaData FramingIdField { get; }

    IFieldMetaData FrameWeightField { get; }

    IFieldMetaData FrameInstalledCostField { get; }

    IFieldMetaData LoadWuField { get; }

    IFieldMetaData LoadWsField { get; }

    IFieldMetaData DesignDeflectionField { get; }

    IFieldMetaData Frame1SpanField { get; }

    IFieldMetaData Frame1SpanTypeField { get; }

    IFieldMetaData Frame1ConfigField { get; }

    IFieldMetaData Frame1EnhanceField { get; }

    IFieldMetaData Frame1TypeField { get; }

    IFieldMetaData Frame1SpacingField { get; }

    IFieldMetaData Frame1ConnectionField { get; }

    IFieldMetaData Support1Type1Field { get; }

    IFieldMetaData Support2Type1Field { get; }

    IFieldMetaData Support3Type1Field { get; }

    IFieldMetaData Frame2TypeField { get; }

    IFieldMetaData Frame2SpacingField { get; }

    IFieldMetaData Frame2SpanField { get; }

    IFieldMetaData Frame2SpanTypeField { get; }

    IFieldMetaData Anchor1DemandField { get; }
}
