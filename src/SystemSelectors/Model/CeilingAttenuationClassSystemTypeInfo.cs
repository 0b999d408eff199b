/*
 * Pairs each ceiling attenuation class property with an IFentedorSystemFieldInfo entry. Lining 1
 * and lining 2 get separate entries although the system keeps its linings in one list.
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

    /// <summary>
    /// Public setters let code holding the concrete class fill the entries, while readers use the
    /// interface's read-only view. Any entry never set stays null.
    /// </summary>
    public class CeilingAttenuationClassSystemTypeInfo : FentedorSystemTypeInfo, ICeilingAttenuationClassSystemTypeInfo
    {
        public IFentedorSystemFieldInfo AcousticBarrierField { get; set; }

        public IFentedorSystemFieldInfo CeilingLining1Field { get; set; }

        public IFentedorSystemFieldInfo CeilingLining2Field { get; set; }

        public IFentedorSystemFieldInfo CeilingCavityMinDepthField { get; set; }

        public IFentedorSystemFieldInfo CeilingCavityInsulationTypeField { get; set; }

        public IFentedorSystemFieldInfo CeilingCavityInsulationCoverageField { get; set; }
    }
}
