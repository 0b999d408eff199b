/*
 * Holds the data of one horizontal shaft wall system: fire data, a list of above-side linings, one
 * below-side lining and cavity details. Concrete properties use FentedorSystemLayer and List so
 * they can be filled. IHorizontalShaftWallSystem readers get read-only views of the same objects
 * through explicit members hidden from the debugger.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Information about a horizontal shaft wall system.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Code) + "} - {" + nameof(UniqueId) + "}")]
    public class HorizontalShaftWallSystem : FentedorSystem, IHorizontalShaftWallSystem
    {
        /// <summary>
        /// Information about a horizontal shaft wall system.
        /// </summary>
        public HorizontalShaftWallSystem()
        {
            // Needed because AboveSideLinings has no setter, so linings are added to this list,
            // which starts empty rather than null. The type info names two slots,
            // AboveSideLining1Field and AboveSideLining2Field, but the list itself sets no limit.
            AboveSideLinings = new List<FentedorSystemLayer>();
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
        public List<FentedorSystemLayer> AboveSideLinings { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<IFentedorSystemLayer> IHorizontalShaftWallSystem.AboveSideLinings => AboveSideLinings;

        /// <inheritdoc />
        public FentedorSystemLayer BelowSideLining { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IHorizontalShaftWallSystem.BelowSideLining => BelowSideLining;

        /// <inheritdoc />
        public int? CavitySize { get; set; }

        /// <inheritdoc />
        public int? CavityStudSize { get; set; }

        /// <inheritdoc />
        public FentedorSystemLayer CavityInsulationType { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IHorizontalShaftWallSystem.CavityInsulationType => CavityInsulationType;
    }
}
