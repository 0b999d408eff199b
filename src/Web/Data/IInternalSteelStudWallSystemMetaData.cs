namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information about visibility of fields for
/// internal steel stud wall systems where steel is not structural nor insulating.
/// </summary>
public interface IInternalSteelStudWallSystemMetaData : ISystemMetaData
{
    /// <summary>
    /// Field entries match the internal steel stud wall data interface one to one.
    /// </summary>
    IFieldMetaData FramingCodeField { get; }

    IFieldMetaData FireFpField { get; }

    IFieldMetaData FireFrl1Field { get; }

    IFieldMetaData FireFrl2Field { get; }

    IFieldMetaData ImpactSoundResistantField { get; }

    IFieldMetaData TotalRValueSField { get; }

    IFieldMetaData Lining1Type1Field { get; }

    IFieldMetaData Lining1Type2Field { get; }

    IFieldMetaData Lining2Type1Field { get; }

    IFieldMetaData Lining2Type2Field { get; }

    IFieldMetaData Cavity1SizeField { get; }

    IFieldMetaData Cavity1FramingSizeField { get; }

    IFieldMetaData Cavity1InsulTypeField { get; }
}
