using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Shaft wall framing system.
    /// </summary>
    [DebuggerDisplay("{Code} - {UniqueId}")]
    public class ShaftWallFramingSystem : FentedorFramingSystem, Fentedor.Revit.SystemSelectors.Model.IShaftWallFramingSystem, IFentedorFramingSystem
    {
        /// <summary>
        /// Maximum wall height.
        /// </summary>
        public int? MaxWallHeight { get; set; }

        /// <summary>
        /// Stud specification.
        /// </summary>
        public StudSpec StudType { get; set; }

        /// <summary>
        /// Stud specification.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IStudSpec Fentedor.Revit.SystemSelectors.Model.IShaftWallFramingSystem.StudType => StudType;

        /// <summary>
        /// Stud spacing.
        /// </summary>
        public string StudSpacing { get; set; }

        /// <summary>
        /// Head track.
        /// </summary>
        public string HeadTrack { get; set; }

        /// <summary>
        /// Base track.
        /// </summary>
        public string BaseTrack { get; set; }

        /// <summary>
        /// End track.
        /// </summary>
        public string EndTrack { get; set; }
    }
}
