/*
 * Holds the data of one horizontal steel stud ceiling framing system, adding span, stud and track
 * fields to the common framing properties. GetStudType in FentedorFramingSystemExtensions returns
 * its stud spec through the interface. GetMaxWallHeight returns null for it because it has no
 * MaxWallHeight.
 */
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Information about a horizontal steel stud ceiling framing system.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Code) + "} - {" + nameof(UniqueId) + "}")]
    public class HorizontalSteelStudCeilingFramingSystem : FentedorFramingSystem, IHorizontalSteelStudCeilingFramingSystem
    {
        /// <inheritdoc />
        public int? MaxCeilingSpan { get; set; }

        /// <inheritdoc />
        public string StudEnhancement { get; set; }

        /// <inheritdoc />
        public StudSpec StudType { get; set; }

        /// <summary>
        /// Hidden from the debugger since it only repeats StudType.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IStudSpec IHorizontalSteelStudCeilingFramingSystem.StudType => StudType;

        /// <inheritdoc />
        public string StudSpacing { get; set; }

        /// <inheritdoc />
        public string StudPerimiterConnection { get; set; }

        /// <inheritdoc />
        public string PerimiterTrack { get; set; }

        /// <inheritdoc />
        public string NoggingTrack { get; set; }
    }
}
