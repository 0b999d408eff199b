/*
 * Holds one IFentedorSystemFieldInfo entry for each property group of a ceiling-under-joist
 * system, covering the framing, fire and floor details and the ceiling cavity. It has separate
 * entries for the first and second ceiling linings. The class is a plain property bag: public
 * setters serve the code that fills it, the interface gives read-only access, and any entry never
 * set is null.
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
        /// <summary>
        /// Lining entries are numbered 1 and 2, while the matching system stores its linings in a
        /// single CeilingLinings list.
        /// </summary>
        IFentedorSystemFieldInfo CeilingLining1Field { get; }
        IFentedorSystemFieldInfo CeilingLining2Field { get; }
        IFentedorSystemFieldInfo CeilingCavityMinDepthField { get; }
        IFentedorSystemFieldInfo CeilingCavityInsulationTypeField { get; }
    }

    /// <summary>
    /// Adds only these settable entries to what FentedorSystemTypeInfo already carries.
    /// </summary>
    public class CeilingUnderJoistSystemTypeInfo : FentedorSystemTypeInfo, ICeilingUnderJoistSystemTypeInfo
    {
        public IFentedorSystemFieldInfo FramingCodeField { get; set; }

        public IFentedorSystemFieldInfo FireProtectionField { get; set; }

        public IFentedorSystemFieldInfo FrlField { get; set; }

        public IFentedorSystemFieldInfo RISFField { get; set; }

        public IFentedorSystemFieldInfo ImpactLnwField { get; set; }

        public IFentedorSystemFieldInfo FloorCoveringField { get; set; }

        public IFentedorSystemFieldInfo FlooringField { get; set; }

        public IFentedorSystemFieldInfo CeilingLining1Field { get; set; }

        public IFentedorSystemFieldInfo CeilingLining2Field { get; set; }

        public IFentedorSystemFieldInfo CeilingCavityMinDepthField { get; set; }

        public IFentedorSystemFieldInfo CeilingCavityInsulationTypeField { get; set; }
    }
}
