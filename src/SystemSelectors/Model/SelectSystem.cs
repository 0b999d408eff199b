/*
 * Holds one selected system: its application type, composition, composition summary, framing
 * details, notes, properties, identifiers and image addresses. It also supplies a helper that
 * decides whether a note's name should be shown. Each collection is a concrete List created by the
 * constructor for the code that fills it. ISelectSystem exposes those same lists read-only.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Fentedor.Revit.Windows.Controls;

namespace Fentedor.Revit.SystemSelectors.Model
{

    public static class SelectSystemNoteExtensions
    {
        /// <summary>
        /// True only when Name, split on spaces, contains the word Report in any letter case. "Test
        /// report" gives true, while "Reporting" or "Report," give false, and a null Name gives
        /// false through the ?? fallback.
        /// </summary>
        public static bool ShouldDisplayName(this ISelectSystemNote note)
        {
            return note.Name?
                .Trim()
                .Split(new[] {' '}, System.StringSplitOptions.RemoveEmptyEntries)
                .Any(x => string.Equals(x, "Report", System.StringComparison.InvariantCultureIgnoreCase)) ?? false;
        }
    }

    public class SelectSystem : ISelectSystem
    {
        /// <summary>
        /// The four lists are created here and have no setters, so they are never null and callers
        /// add to them instead of replacing them.
        /// </summary>
        public SelectSystem()
        {
            CompositionSummary = new List<ISelectSystemCompositionItem>();
            FramingDetails = new List<ISelectSystemFramingDetail>();
            Notes = new List<ISelectSystemNote>();
            Properties = new List<ISelectSystemPropertyItem>();
        }

        public SelectSystemApplicationType? Application { get; set; }

        public SelectSystemComposition Composition { get; set; }

        /// <summary>
        /// The constructor does not create Composition, so this returns null until it is assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ISelectSystemComposition ISelectSystem.Composition => Composition;

        public List<ISelectSystemCompositionItem> CompositionSummary { get; }

        /// <summary>
        /// The read-only views are the same List objects, not copies, and are hidden from the
        /// debugger so each collection shows only once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<ISelectSystemCompositionItem> ISelectSystem.CompositionSummary => CompositionSummary;

        public string Flag { get; set; }

        public List<ISelectSystemFramingDetail> FramingDetails { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<ISelectSystemFramingDetail> ISelectSystem.FramingDetails => FramingDetails;

        public string FramingSystemId { get; set; }

        public int Id { get; set; }

        public System.Uri IllustrationHorizontalUrl { get; set; }

        public System.Uri IllustrationVerticalUrl { get; set; }

        public List<ISelectSystemNote> Notes { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<ISelectSystemNote> ISelectSystem.Notes => Notes;

        public string ProjectReference { get; set; }

        public List<ISelectSystemPropertyItem> Properties { get; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IReadOnlyList<ISelectSystemPropertyItem> ISelectSystem.Properties => Properties;

        public string Remarks { get; set; }

        public string SystemCode { get; set; }

        public string SystemId { get; set; }

        public System.Uri SystemImageUrl { get; set; }

        public int SystemNo { get; set; }

        public string SystemType { get; set; }
    }
}
