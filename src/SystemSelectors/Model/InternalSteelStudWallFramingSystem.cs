/*
 * Holds the data of one internal steel stud wall framing system: maximum wall height, stud
 * details, and head, base and nogging tracks, on top of the common framing properties. GetStudType
 * and GetMaxWallHeight in FentedorFramingSystemExtensions both handle this type, reading StudType
 * and MaxWallHeight through its interface; a null MaxWallHeight comes back as null.
 */
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Information about an internal steel stud wall framing system.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Code) + "} - {" + nameof(UniqueId) + "}")]
    public class InternalSteelStudWallFramingSystem : FentedorFramingSystem, IInternalSteelStudWallFramingSystem
    {
        /// <inheritdoc />
        public int? MaxWallHeight { get; set; }

        /// <inheritdoc />
        public string StudConfiguration { get; set; }

        /// <inheritdoc />
        public string StudEnhancement { get; set; }

        /// <inheritdoc />
        public StudSpec StudType { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IStudSpec IInternalSteelStudWallFramingSystem.StudType => StudType;

        /// <inheritdoc />
        public string StudSpacing { get; set; }

        /// <inheritdoc />
        public string HeadTrack { get; set; }

        /// <inheritdoc />
        public string BaseTrack { get; set; }

        /// <inheritdoc />
        public string NoggingTrack { get; set; }
    }
}
