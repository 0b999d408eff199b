/*
 * Pairs each property of the ceiling attenuation class system data with a field metadata entry
 * named after it with a Field suffix.
 */
namespace Fentedor.Revit.Web.Data;

public interface ICeilingAttenuationClassSystemMetaData : ISystemMetaData
{
    IFieldMetaData Wrapping1Type1Field { get; }

    IFieldMetaData Lining2Type1Field { get; }

    IFieldMetaData Lining2Type2Field { get; }

    IFieldMetaData Cavity2SizeField { get; }

    IFieldMetaData Cavity2InsulTypeField { get; }

    IFieldMetaData Cavity2InsulCoverageField { get; }
}
