using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Internal steel stud wall system.
    /// </summary>
    [DebuggerDisplay("{Code} - {UniqueId}")]
    public class InternalSteelStudWallSystem : FentedorSystem, Fentedor.Revit.SystemSelectors.Model.IInternalSteelStudWallSystem, IFentedorSystem, IHasFramingCode
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public InternalSteelStudWallSystem()
        {
            // The lining lists are created here and have no setters, so they are never null;
            // callers fill them in place rather than replacing them.
            Side1Linings = new List<FentedorSystemLayer>();
            // Layers are kept in insertion order, which the interface exposes read-only through
            // the same list instance, so later additions show through it.
            Side2Linings = new List<FentedorSystemLayer>();
        }

        /// <summary>
        /// The framing code.
        /// </summary>
        public string FramingCode { get; set; }

        /// <summary>
        /// Fire protection.
        /// </summary>
        public string FireProtection { get; set; }

        /// <summary>
        /// Non load bearing outside only fire resistance level.
        /// </summary>
        public FireResistanceLevel NonLoadBearingFrl { get; set; }

        /// <summary>
        /// Load bearing outside only fire resistance level.
        /// </summary>
        public FireResistanceLevel LoadBearingFrl { get; set; }

        /// <summary>
        /// Impact sound resistant indicator.
        /// </summary>
        public string ImpactSoundResistant { get; set; }

        /// <summary>
        /// Total R value.
        /// </summary>
        public double TotalRValue { get; set; }

        /// <summary>
        /// Side 1 linings.
        /// </summary>
        public List<FentedorSystemLayer> Side1Linings { get; }

        /// <summary>
        /// Side 1 linings.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<IFentedorSystemLayer> Fentedor.Revit.SystemSelectors.Model.IInternalSteelStudWallSystem.Side1Linings => this.Side1Linings;

        /// <summary>
        /// Side 2 linings.
        /// </summary>
        public List<FentedorSystemLayer> Side2Linings { get; }

        /// <summary>
        /// Side 2 linings.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<IFentedorSystemLayer> Fentedor.Revit.SystemSelectors.Model.IInternalSteelStudWallSystem.Side2Linings => this.Side2Linings;

        /// <summary>
        /// Cavity size.
        /// </summary>
        public int? CavitySize { get; set; }

        /// <summary>
        /// Cavity stud size.
        /// </summary>
        public int? CavityStudSize { get; set; }

        /// <summary>
        /// Cavity insulation type.
        /// </summary>
        public FentedorSystemLayer CavityInsulationType { get; set; }

        /// <summary>
        /// Cavity insulation type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer Fentedor.Revit.SystemSelectors.Model.IInternalSteelStudWallSystem.CavityInsulationType => CavityInsulationType;
    }
}
