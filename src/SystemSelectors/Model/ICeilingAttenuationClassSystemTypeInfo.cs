/*
 * Field metadata for the ceiling attenuation class system: the acoustic barrier, two ceiling
 * lining fields, the cavity minimum depth, and the cavity insulation type and coverage.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICeilingAttenuationClassSystemTypeInfo : IFentedorSystemTypeInfo
    {
        IFentedorSystemFieldInfo AcousticBarrierField { get; }
        IFentedorSystemFieldInfo CeilingLining1Field { get; }
        IFentedorSystemFieldInfo CeilingLining2Field { get; }
        IFentedorSystemFieldInfo CeilingCavityMinDepthField { get; }
        IFentedorSystemFieldInfo CeilingCavityInsulationTypeField { get; }
        IFentedorSystemFieldInfo CeilingCavityInsulationCoverageField { get; }
    }
}
