namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information about visibility of fields for
/// external, steel wall systems where the steel is structural and insulating.
/// </summary>
public interface IExternalSteelWallSystemMetaData : ISystemMetaData
{
    /// <summary>
    /// Field entries match the external steel wall data interface one to one, including both side
    /// fire fields.
    /// </summary>
    IFieldMetaData FramingCodeField { get; }

    IFieldMetaData FireFpField { get; }

    IFieldMetaData FireFrl1Field { get; }

    IFieldMetaData FireSide1Frl1Field { get; }

    IFieldMetaData FireSide2Frl1Field { get; }

    IFieldMetaData ImpactSoundResistantField { get; }

    IFieldMetaData TotalRValueSField { get; }

    IFieldMetaData Lining1Type1Field { get; }

    IFieldMetaData Centre1Type1Field { get; }

    IFieldMetaData Centre2Type1Field { get; }

    IFieldMetaData Lining2Type1Field { get; }

    IFieldMetaData Cavity1SizeField { get; }

    IFieldMetaData Cavity2SizeField { get; }

    IFieldMetaData Cavity2FramingSizeField { get; }

    IFieldMetaData Cavity2InsulTypeField { get; }
}
