using System.Collections.Generic;
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Masonry wall system.
    /// </summary>
    [DebuggerDisplay("{Code} - {UniqueId}")]
    public class MasonryWallSystem : FentedorSystem, Fentedor.Revit.SystemSelectors.Model.IMasonryWallSystem, IFentedorSystem, IHasFramingCode
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MasonryWallSystem()
        {
            // Created here with no setter, so the side lists are never null and belong to this
            // instance; they are filled in place.
            Side1Linings = new List<FentedorSystemLayer>();
            // Side 2 lies on the far side of the Masonry layer from side 1, and each side has its
            // own cavity size, framing size and insulation type below.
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
        /// Fire resistance level.
        /// </summary>
        public MasonryFireResistanceLevel Frl { get; set; }

        /// <summary>
        /// Masonry side fire resistance level.
        /// </summary>
        public MasonryFireResistanceLevel MasonrySideFrl { get; set; }

        /// <summary>
        /// Sheeted side fire resistance level.
        /// </summary>
        public MasonryFireResistanceLevel SheetedSideFrl { get; set; }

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
        IReadOnlyList<IFentedorSystemLayer> Fentedor.Revit.SystemSelectors.Model.IMasonryWallSystem.Side1Linings => Side1Linings;

        /// <summary>
        /// Masonry.
        /// </summary>
        public FentedorSystemLayer Masonry { get; set; }

        /// <summary>
        /// Masonry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer Fentedor.Revit.SystemSelectors.Model.IMasonryWallSystem.Masonry => Masonry;

        /// <summary>
        /// Side 2 linings.
        /// </summary>
        public List<FentedorSystemLayer> Side2Linings { get; }

        /// <summary>
        /// Side 2 linings.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<IFentedorSystemLayer> Fentedor.Revit.SystemSelectors.Model.IMasonryWallSystem.Side2Linings => this.Side2Linings;

        /// <summary>
        /// Side 1 cavity size.
        /// </summary>
        public int? Side1CavitySize { get; set; }

        /// <summary>
        /// Side 1 cavity framing size.
        /// </summary>
        public int? Side1CavityFramingSize { get; set; }

        /// <summary>
        /// Side 1 insulation type.
        /// </summary>
        public FentedorSystemLayer Side1CavityInsulationType { get; set; }

        /// <summary>
        /// Side 1 insulation type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer Fentedor.Revit.SystemSelectors.Model.IMasonryWallSystem.Side1CavityInsulationType => Side1CavityInsulationType;

        /// <summary>
        /// Side 2 cavity size.
        /// </summary>
        public int? Side2CavitySize { get; set; }

        /// <summary>
        /// Side 2 cavity framing size.
        /// </summary>
        public int? Side2CavityFramingSize { get; set; }

        /// <summary>
        /// Side 2 insulation type.
        /// </summary>
        public FentedorSystemLayer Side2CavityInsulationType { get; set; }

        /// <summary>
        /// Side 2 insulation type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IFentedorSystemLayer Fentedor.Revit.SystemSelectors.Model.IMasonryWallSystem.Side2CavityInsulationType => Side2CavityInsulationType;
    }
}
