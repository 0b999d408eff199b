using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Shaft wall system.
    /// </summary>
    [DebuggerDisplay("{Code} - {UniqueId}")]
    public class ShaftWallSystem : FentedorSystem, Fentedor.Revit.SystemSelectors.Model.IShaftWallSystem, IFentedorSystem, IHasFramingCode
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ShaftWallSystem()
        {
            // Shaft side and room side take the place of side 1 and side 2; both lists are created
            // here, have no setters and are never null.
            ShaftSideLinings = new List<FentedorSystemLayer>();
            // The interface exposes this same list read-only, so layers added after construction
            // are visible through it.
            RoomSideLinings = new List<FentedorSystemLayer>();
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
        /// Shaft side linings.
        /// </summary>
        public List<FentedorSystemLayer> ShaftSideLinings { get; }

        /// <summary>
        /// Shaft side linings.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<IFentedorSystemLayer> Fentedor.Revit.SystemSelectors.Model.IShaftWallSystem.ShaftSideLinings => this.ShaftSideLinings;

        /// <summary>
        /// Room side linings.
        /// </summary>
        public List<FentedorSystemLayer> RoomSideLinings { get; }

        /// <summary>
        /// Room side linings.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<IFentedorSystemLayer> Fentedor.Revit.SystemSelectors.Model.IShaftWallSystem.RoomSideLinings => this.RoomSideLinings;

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
        IFentedorSystemLayer Fentedor.Revit.SystemSelectors.Model.IShaftWallSystem.CavityInsulationType => CavityInsulationType;
    }
}
