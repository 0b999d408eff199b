/*
 * Models a ceiling under joists: framing code, fire protection, fire resistance level, the
 * nullable RISF and Lnw integers, floor covering and flooring, ceiling lining layers, and the
 * cavity's minimum depth and insulation layer. Code that builds it sets the concrete members.
 * ICeilingUnderJoistSystem reads the same objects through read-only, interface-typed views.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ICeilingUnderJoistSystem : IFentedorSystem, IHasFramingCode
    {
        string FireProtection { get; }
        FireResistanceLevel Frl { get; }
        int? RISF { get; }
        int? Lnw { get; }
        string FloorCovering { get; }
        string Flooring { get; }
        IReadOnlyList<IFentedorSystemLayer> CeilingLinings { get; }
        int? CeilingCavityMinDepth { get; }
        IFentedorSystemLayer CeilingCavityInsulationType { get; }
    }

    [DebuggerDisplay("{Code} - {UniqueId}")]
    public class CeilingUnderJoistSystem : FentedorSystem, ICeilingUnderJoistSystem
    {
        public CeilingUnderJoistSystem()
        {
            // Set once here with no setter, so CeilingLinings is never null; fill it with Add.
            CeilingLinings = new List<FentedorSystemLayer>();
        }

        /* Framing Details */
        public string FramingCode { get; set; }

        public string FireProtection { get; set; }

        public FireResistanceLevel Frl { get; set; }

        public int? RISF { get; set; }

        public int? Lnw { get; set; }

        public string FloorCovering { get; set; }

        public string Flooring { get; set; }

        /* Ceiling Linings */
        public List<FentedorSystemLayer> CeilingLinings { get; }

        /// <summary>
        /// This is a covariant reference conversion, not a copy, so later changes to CeilingLinings
        /// show here too; it is hidden in the debugger to avoid a duplicate entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<IFentedorSystemLayer> ICeilingUnderJoistSystem.CeilingLinings =>
            CeilingLinings;

        /* Ceiling Cavity */
        public int? CeilingCavityMinDepth { get; set; }

        public FentedorSystemLayer CeilingCavityInsulationType { get; set; }

        /// <summary>
        /// Returns the same layer object as the settable property, typed as the interface, and
        /// gives null while none has been assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer ICeilingUnderJoistSystem.CeilingCavityInsulationType =>
            CeilingCavityInsulationType;
    }
}
