/*
 * Describes a system chosen from the selector: ids and codes, and its composition both as a
 * structure and as a flat summary. It also holds framing details, notes, properties, and image
 * links as Uri values.
 */
using System;
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISelectSystem
    {
        /// <summary>
        /// Application is nullable, so a system may carry no application.
        /// </summary>
        SelectSystemApplicationType? Application { get; }

        ISelectSystemComposition Composition { get; }

        IReadOnlyList<ISelectSystemCompositionItem> CompositionSummary { get; }

        string Flag { get; }

        IReadOnlyList<ISelectSystemFramingDetail> FramingDetails { get; }

        string FramingSystemId { get; }

        int Id { get; }

        Uri IllustrationHorizontalUrl { get; }

        Uri IllustrationVerticalUrl { get; }

        IReadOnlyList<ISelectSystemNote> Notes { get; }

        string ProjectReference { get; }

        IReadOnlyList<ISelectSystemPropertyItem> Properties { get; }

        string Remarks { get; }

        string SystemCode { get; }

        string SystemId { get; }

        Uri SystemImageUrl { get; }

        int SystemNo { get; }

        string SystemType { get; }
    }

    public enum SelectSystemApplicationType
    {
        Wall,
        Ceiling
    }
}
