/*
 * Holds the data of one masonry wall framing system that combines steel studs with furring
 * channels, so it carries both the stud and track fields and the furring channel fields. Because
 * it implements the combined interface, GetStudType, GetMaxWallHeight and GetFurringChannelType in
 * FentedorFramingSystemExtensions each have a branch that can read from it.
 */
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Information about a masonry wall framing system with furring channels and steel studs.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Code) + "} - {" + nameof(UniqueId) + "}")]
    public class MasonryWallFramingSystemWithFurringChannelsAndStuds : FentedorFramingSystem, IMasonryWallFramingSystemWithFurringChannelsAndStuds
    {
        /// <inheritdoc />
        public int? MaxWallHeight { get; set; }

        /// <inheritdoc />
        public string StudConfiguration { get; set; }

        /// <inheritdoc />
        public string StudEnhancement { get; set; }

        /// <inheritdoc />
        public StudSpec StudType { get; set; }

        /// <summary>
        /// Hidden from the debugger because it only repeats StudType, returning the same StudSpec
        /// object or null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IStudSpec IMasonryWallFramingSystemWithFurringChannelsAndStuds.StudType => StudType;

        /// <inheritdoc />
        public string StudSpacing { get; set; }

        /// <inheritdoc />
        public string HeadTrack { get; set; }

        /// <inheritdoc />
        public string BaseTrack { get; set; }

        /// <inheritdoc />
        public string NoggingTrack { get; set; }

        /// <inheritdoc />
        public string FurringChannelType { get; set; }

        /// <inheritdoc />
        public string FurringChannelSpacing { get; set; }

        /// <inheritdoc />
        public int? FurringChannelMaxSpan { get; set; }

        /// <inheritdoc />
        public string FurringChannelAnchorAndClipDemand { get; set; }
    }
}
