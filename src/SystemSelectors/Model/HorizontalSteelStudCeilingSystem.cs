/*
 * Holds the data of one horizontal steel stud ceiling system: separate fire resistance levels from
 * above and below, one lining on each side, and cavity details. Each layer is settable as
 * FentedorSystemLayer and mirrored by an explicit getter-only IHorizontalSteelStudCeilingSystem
 * member that returns the same instance, so interface readers cannot replace a layer.
 */
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Information about a horizontal steel stud ceiling system.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Code) + "} - {" + nameof(UniqueId) + "}")]
    public class HorizontalSteelStudCeilingSystem : FentedorSystem, IHorizontalSteelStudCeilingSystem
    {
        /// <inheritdoc />
        public string FramingCode { get; set; }

        /// <inheritdoc />
        public string FireProtection { get; set; }

        /// <inheritdoc />
        public FireResistanceLevel FrlFromAbove { get; set; }

        /// <inheritdoc />
        public FireResistanceLevel FrlFromBelow { get; set; }

        /// <inheritdoc />
        public FentedorSystemLayer AboveSideLining { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IHorizontalSteelStudCeilingSystem.AboveSideLining => AboveSideLining;

        /// <inheritdoc />
        public FentedorSystemLayer BelowSideLining { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IHorizontalSteelStudCeilingSystem.BelowSideLining => BelowSideLining;

        /// <inheritdoc />
        public int? CavitySize { get; set; }

        /// <inheritdoc />
        public FentedorSystemLayer CavityInsulationType { get; set; }

        /// <summary>
        /// Insulation that has not been set stays null, and interface readers receive that null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IHorizontalSteelStudCeilingSystem.CavityInsulationType => CavityInsulationType;
    }
}
