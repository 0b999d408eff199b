/*
 * Holds the data of one external steel wall system: fire resistance levels, a total R-value,
 * cavity sizes and five layers. Each layer is stored as a settable FentedorSystemLayer and
 * mirrored by an explicit getter-only IExternalSteelWallSystem member that returns the same
 * object, so interface readers cannot swap a layer. Layer properties start null and stay null
 * until set, and the interface getters pass that null through.
 */
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Information about an external steel wall system.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Code) + "} - {" + nameof(UniqueId) + "}")]
    public class ExternalSteelWallSystem : FentedorSystem, IExternalSteelWallSystem
    {
        /// <inheritdoc />
        public string FramingCode { get; set; }

        /// <inheritdoc />
        public string FireProtection { get; set; }

        /// <inheritdoc />
        public FireResistanceLevel Frl { get; set; }

        /// <inheritdoc />
        public FireResistanceLevel OutsideFrl { get; set; }

        /// <inheritdoc />
        public FireResistanceLevel InsideFrl { get; set; }

        /// <inheritdoc />
        public string ImpactSoundResistant { get; set; }

        /// <inheritdoc />
        public double TotalRValue { get; set; }

        /// <inheritdoc />
        public FentedorSystemLayer ExternalCladding { get; set; }

        /// <summary>
        /// Hidden from the debugger because it repeats the public ExternalCladding value; the other
        /// layer mirrors below follow the same pattern.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IExternalSteelWallSystem.ExternalCladding => ExternalCladding;

        /// <inheritdoc />
        public FentedorSystemLayer MoistureBarrier { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IExternalSteelWallSystem.MoistureBarrier => MoistureBarrier;

        /// <inheritdoc />
        public FentedorSystemLayer ExternalLining { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IExternalSteelWallSystem.ExternalLining => ExternalLining;

        /// <inheritdoc />
        public FentedorSystemLayer InternalLining { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IExternalSteelWallSystem.InternalLining => InternalLining;

        /// <inheritdoc />
        public int? CladdingCavitySize { get; set; }

        /// <inheritdoc />
        public int? WallCavitySize { get; set; }

        /// <inheritdoc />
        public int? WallCavityFramingSize { get; set; }

        /// <inheritdoc />
        public FentedorSystemLayer WallCavityInsulationType { get; set; }

        /// <summary>
        /// Returns the stored layer object itself, so changes to its fields are seen both through
        /// the class and through the interface.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IExternalSteelWallSystem.WallCavityInsulationType => WallCavityInsulationType;
    }
}
