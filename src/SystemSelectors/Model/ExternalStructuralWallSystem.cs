/*
 * Holds the data of one external structural wall system: framing code, fire protection, a fire
 * resistance level, a total R-value and three layers. The cladding, moisture barrier and external
 * lining layers are settable as FentedorSystemLayer and exposed to IExternalStructuralWallSystem
 * readers through explicit getter-only members that return the same instances.
 */
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Information about an external structural wall system.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Code) + "} - {" + nameof(UniqueId) + "}")]
    public class ExternalStructuralWallSystem : FentedorSystem, IExternalStructuralWallSystem
    {
        /// <inheritdoc />
        public string FramingCode { get; set; }

        /// <inheritdoc />
        public string FireProtection { get; set; }

        /// <inheritdoc />
        public FireResistanceLevel Frl { get; set; }

        /// <inheritdoc />
        public double TotalRValue { get; set; }

        /// <inheritdoc />
        public FentedorSystemLayer ExternalCladding { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IExternalStructuralWallSystem.ExternalCladding => ExternalCladding;

        /// <inheritdoc />
        public FentedorSystemLayer MoistureBarrier { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IExternalStructuralWallSystem.MoistureBarrier => MoistureBarrier;

        /// <inheritdoc />
        public FentedorSystemLayer ExternalLining { get; set; }

        /// <summary>
        /// Null until set, and the interface getter then also returns null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer IExternalStructuralWallSystem.ExternalLining => ExternalLining;
    }
}
