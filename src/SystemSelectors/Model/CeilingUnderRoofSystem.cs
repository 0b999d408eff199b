/*
 * Models a ceiling under a roof: framing code, fire protection, fire resistance level, a nullable
 * RISF value, roof lining and sarking text, ceiling lining layers, and the cavity's minimum depth
 * and insulation layer. Code that builds it uses the settable concrete members.
 * ICeilingUnderRoofSystem reads the same objects through read-only, interface-typed views.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICeilingUnderRoofSystem : IFentedorSystem, IHasFramingCode
    {
        string FireProtection { get; }
        FireResistanceLevel Frl { get; }
        int? RISF { get; }
        string RoofLining { get; }
        string RoofSarking { get; }
        string RoofLiningPlusSarking { get; }
        IReadOnlyList<IFentedorSystemLayer> CeilingLinings { get; }
        int? CeilingCavityMinDepth { get; }
        IFentedorSystemLayer CeilingCavityInsulationType { get; }
    }

    [DebuggerDisplay("{Code} - {UniqueId}")]
    public class CeilingUnderRoofSystem : FentedorSystem, ICeilingUnderRoofSystem
    {
        public CeilingUnderRoofSystem()
        {
            // Set once here with no setter, so the list is never null and layers are added to it.
            CeilingLinings = new List<FentedorSystemLayer>();
        }

        /* Framing Details */
        public string FramingCode { get; set; }

        public string FireProtection { get; set; }

        public FireResistanceLevel Frl { get; set; }

        public int? RISF { get; set; }

        public string RoofLining { get; set; }

        public string RoofSarking { get; set; }
        /// <summary>
        /// Computed on every read and never stored. C# concatenation treats null as empty text, so
        /// RoofLining "A" with a null RoofSarking gives "A plus ", and both null give " plus ".
        /// </summary>
        public string RoofLiningPlusSarking => RoofLining + " plus " + RoofSarking;

        /* Ceiling Linings */
        public List<FentedorSystemLayer> CeilingLinings { get; }

        /// <summary>
        /// Views the same list without copying, and is hidden from the debugger to avoid a
        /// duplicate entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<IFentedorSystemLayer> ICeilingUnderRoofSystem.CeilingLinings =>
            CeilingLinings;

        /* Ceiling Cavity */
        public int? CeilingCavityMinDepth { get; set; }

        public FentedorSystemLayer CeilingCavityInsulationType { get; set; }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer ICeilingUnderRoofSystem.CeilingCavityInsulationType =>
            CeilingCavityInsulationType;
    }
}
