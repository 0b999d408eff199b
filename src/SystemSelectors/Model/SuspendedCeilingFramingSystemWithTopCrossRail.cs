using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Suspended ceiling framing system with top cross rail.
    /// </summary>
    [DebuggerDisplay("{Code} - {UniqueId}")]
    public class SuspendedCeilingFramingSystemWithTopCrossRail : FentedorFramingSystem, Fentedor.Revit.SystemSelectors.Model.ISuspendedCeilingFramingSystemWithTopCrossRail, IFentedorFramingSystem
    {
        /// <summary>
        /// Top cross rail span.
        /// </summary>
        public int? TopCrossRailSpan { get; set; }

        /// <summary>
        /// Top cross rail span type.
        /// </summary>
        public string TopCrossRailSpanType { get; set; }

        /// <summary>
        /// Top cross rail.
        /// </summary>
        public IStudSpec TopCrossRailType { get; set; }

        /// <summary>
        /// Top cross rail.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        IStudSpec Fentedor.Revit.SystemSelectors.Model.ISuspendedCeilingFramingSystemWithTopCrossRail.TopCrossRailType => TopCrossRailType;

        /// <summary>
        /// Furring channel type.
        /// </summary>
        public string FurringChannelType { get; set; }

        /// <summary>
        /// Furring channel spacing.
        /// </summary>
        public string FurringChannelSpacing { get; set; }

        /// <summary>
        /// Furring channel span.
        /// </summary>
        public int? FurringChannelSpan { get; set; }

        /// <summary>
        /// Furring channel span type.
        /// </summary>
        public string FurringChannelSpanType { get; set; }

        /// <summary>
        /// Anchor and clib demand.
        /// </summary>
        public string AnchorAndClipDemand { get; set; }
    }
}
