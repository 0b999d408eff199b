/*
 * Holds the data of one ceiling-under-slab system as settable properties. Its layers are exposed
 * to ICeilingUnderSlabSystem readers through explicit read-only members. The concrete properties
 * use FentedorSystemLayer and List so code can build and fill them, while interface users see only
 * IFentedorSystemLayer and IReadOnlyList views of the same objects.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Information about a ceiling under slab system.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Code) + "} - {" + nameof(UniqueId) + "}")]
    public class CeilingUnderSlabSystem : FentedorSystem, ICeilingUnderSlabSystem
    {
        /// <summary>
        /// Information about a ceiling under slab system.
        /// </summary>
        public CeilingUnderSlabSystem()
        {
            // Created here because CeilingLinings has no setter, so callers add to this list
            // instead of replacing it; it is empty, not null, until filled.
            CeilingLinings = new List<FentedorSystemLayer>();
        }

        /// <inheritdoc />
        public string FramingCode { get; set; }

        /// <inheritdoc />
        public string FireProtection { get; set; }

        /// <inheritdoc />
        public FireResistanceLevel Frl { get; set; }

        /// <inheritdoc />
        public int? RISF { get; set; }

        /// <inheritdoc />
        public int? Lnw { get; set; }

        /// <inheritdoc />
        public string FloorCovering { get; set; }

        /// <inheritdoc />
        public string Flooring { get; set; }

        /// <inheritdoc />
        public List<FentedorSystemLayer> CeilingLinings { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<IFentedorSystemLayer> ICeilingUnderSlabSystem.CeilingLinings => CeilingLinings;

        /// <inheritdoc />
        public int? CeilingCavityMinDepth { get; set; }

        /// <inheritdoc />
        public FentedorSystemLayer CeilingCavityInsulationType { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer ICeilingUnderSlabSystem.CeilingCavityInsulationType => CeilingCavityInsulationType;
    }
}
