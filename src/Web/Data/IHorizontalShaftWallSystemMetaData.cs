namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information about visibility of fields for
/// shaft wall systems where steel is not structural nor insulating.
/// </summary>
public interface IHorizontalShaftWallSystemMetaData : ISystemMetaData
{
    /// <summary>
    /// Field entries match the horizontal shaft wall data interface one to one.
    /// </summary>
    IFieldMetaData FramingCodeField { get; }

    IFieldMetaData FireFpField { get; }

    IFieldMetaData FireFrl1Field { get; }

    IFieldMetaData FireRISFField { get; }

    IFieldMetaData Lining1Type1Field { get; }

    IFieldMetaData Lining1Type2Field { get; }

    IFieldMetaData Lining2Type1Field { get; }

    IFieldMetaData Cavity1SizeField { get; }

    IFieldMetaData Cavity1FramingSizeField { get; }

    IFieldMetaData Cavity1InsulTypeField { get; }
}
