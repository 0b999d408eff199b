using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Suspended ceiling framing system.
    /// </summary>
    [DebuggerDisplay("{Code} - {UniqueId}")]
    public class SuspendedCeilingFramingSystem : FentedorFramingSystem, Fentedor.Revit.SystemSelectors.Model.ISuspendedCeilingFramingSystem, IFentedorFramingSystem
    {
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
