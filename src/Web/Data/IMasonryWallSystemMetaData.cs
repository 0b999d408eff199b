namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information about visibility of fields for
/// masonry wall systems where steel is structural and insulating.
/// </summary>
public interface IMasonryWallSystemMetaData : ISystemMetaData
{
    /// <summary>
    /// Field entries match the masonry wall data interface one to one, for both cavities.
    /// </summary>
    IFieldMetaData FramingCodeField { get; }

    IFieldMetaData FireFpField { get; }

    IFieldMetaData FireFrl1Field { get; }

    IFieldMetaData FireSide1Frl1Field { get; }

    IFieldMetaData FireSide2Frl1Field { get; }

    IFieldMetaData ImpactSoundResistantField { get; }

    IFieldMetaData TotalRValueSField { get; }

    IFieldMetaData Lining1Type1Field { get; }

    IFieldMetaData Lining1Type2Field { get; }

    IFieldMetaData Centre1Type1Field { get; }

    IFieldMetaData Lining2Type1Field { get; }

    IFieldMetaData Lining2Type2Field { get; }

    IFieldMetaData Cavity1SizeField { get; }

    IFieldMetaData Cavity1FramingSizeField { get; }

    IFieldMetaData Cavity1InsulTypeField { get; }

    IFieldMetaData Cavity2SizeField { get; }

    IFieldMetaData Cavity2FramingSizeField { get; }

    IFieldMetaData Cavity2InsulTypeField { get; }
}
