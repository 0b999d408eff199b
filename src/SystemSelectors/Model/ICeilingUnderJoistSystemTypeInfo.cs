/*
 * Field metadata for the under-joist ceiling system. It covers framing code, fire protection, FRL,
 * RISF, impact Lnw, floor covering, flooring, two ceiling linings, cavity minimum depth and cavity
 * insulation type.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICeilingUnderJoistSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo FramingCodeField { get; }
        IFentedorSystemFieldInfo FireProtectionField { get; }
        IFentedorSystemFieldInfo FrlField { get; }
        IFentedorSystemFieldInfo RISFField { get; }
        IFentedorSystemFieldInfo ImpactLnwField { get; }
        IFentedorSystemFieldInfo FloorCoveringField { get; }
        IFentedorSystemFieldInfo FlooringField { get; }
        IFentedorSystemFieldInfo CeilingLining1Field { get; }
        IFentedorSystemFieldInfo CeilingLining2Field { get; }
        IFentedorSystemFieldInfo CeilingCavityMinDepthField { get; }
        IFentedorSystemFieldInfo CeilingCavityInsulationTypeField { get; }
    }
}
