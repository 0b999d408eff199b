/*
 * Holds the data of one horizontal shaft wall framing system, adding span, stud and track fields
 * to the common framing properties. GetStudType in FentedorFramingSystemExtensions reads its stud
 * spec through the interface, while GetMaxWallHeight has no branch for this type and returns null.
 */
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Information about a horizontal shaft wall framing system.
    /// </summary>
    [DebuggerDisplay("{" + nameof(Code) + "} - {" + nameof(UniqueId) + "}")]
    public class HorizontalShaftWallFramingSystem : FentedorFramingSystem, IHorizontalShaftWallFramingSystem
    {
        /// <inheritdoc />
        public int? MaxCeilingSpan { get; set; }

        /// <inheritdoc />
        public StudSpec StudType { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IStudSpec IHorizontalShaftWallFramingSystem.StudType => StudType;

        /// <inheritdoc />
        public string StudSpacing { get; set; }

        /// <inheritdoc />
        public string PerimiterTrack { get; set; }

        /// <inheritdoc />
        public string CHStudEndTrack { get; set; }
    }
}
