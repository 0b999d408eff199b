namespace Fentedor.Revit.Web.Data;

/// <summary>
/// Defines properties for retrieving information about visibility of fields for
/// ceilings under slab systems.
/// </summary>
public interface ICeilingUnderSlabSystemMetaData : ISystemMetaData
{
    /// <summary>
    /// Each field entry describes how the value of the same name in the system data is displayed
    /// and filtered.
    /// </summary>
    IFieldMetaData FramingCodeField { get; }

    IFieldMetaData FireFpField { get; }

    IFieldMetaData FireFrl1Field { get; }

    IFieldMetaData FireRISFField { get; }

    IFieldMetaData ImpactLnwField { get; }

    IFieldMetaData Lining1Type1Field { get; }

    IFieldMetaData Centre1Type1Field { get; }

    IFieldMetaData Lining2Type1Field { get; }

    IFieldMetaData Lining2Type2Field { get; }

    IFieldMetaData Cavity2SizeField { get; }

    IFieldMetaData Cavity2InsulTypeField { get; }
}
