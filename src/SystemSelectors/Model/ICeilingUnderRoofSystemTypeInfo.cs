/*
 * Field metadata for the under-roof ceiling system. It covers framing code, fire protection, FRL,
 * RISF, roof lining, roof sarking, two ceiling linings, cavity minimum depth and cavity insulation
 * type.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICeilingUnderRoofSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo FramingCodeField { get; }
        IFentedorSystemFieldInfo FireProtectionField { get; }
        IFentedorSystemFieldInfo FrlField { get; }
        IFentedorSystemFieldInfo RISFField { get; }
        IFentedorSystemFieldInfo RoofLiningField { get; }
        IFentedorSystemFieldInfo RoofSarkingField { get; }
        IFentedorSystemFieldInfo CeilingLining1Field { get; }
        IFentedorSystemFieldInfo CeilingLining2Field { get; }
        IFentedorSystemFieldInfo CeilingCavityMinDepthField { get; }
        IFentedorSystemFieldInfo CeilingCavityInsulationTypeField { get; }
    }
}
