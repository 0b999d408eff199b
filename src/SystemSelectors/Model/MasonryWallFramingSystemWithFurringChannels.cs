using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Information about a masonry wall framing system with furring channels.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Code) + "} - {" + nameof(UniqueId) + "}")]
    public class MasonryWallFramingSystemWithFurringChannels : FentedorFramingSystem, IMasonryWallFramingSystemWithFurringChannels
    {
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
