namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information about visibility of fields for
/// steel stud ceilings.
/// </summary>
public interface IHorizontalSteelStudCeilingSystemMetaData : ISystemMetaData
{
    /// <summary>
    /// Field entries match the steel stud ceiling data interface one to one.
    /// </summary>
    IFieldMetaData FramingCodeField { get; }

    IFieldMetaData FireFpField { get; }

    IFieldMetaData FireFrl1Field { get; }

    IFieldMetaData FireFrl2Field { get; }

    IFieldMetaData Lining1Type1Field { get; }

    IFieldMetaData Lining2Type1Field { get; }

    IFieldMetaData Cavity1SizeField { get; }

    IFieldMetaData Cavity1InsulTypeField { get; }
}
