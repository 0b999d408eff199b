/*
 * Fills a suspended ceiling framing system from frame 2 and the first anchor demand, after the
 * shared framing fields.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class SuspendedCeilingFramingSystemDataTransformer : FentedorFramingSystemDataTransformer<IFramingSystemData, SuspendedCeilingFramingSystem>
    {
        protected override void UpdateSystem(SuspendedCeilingFramingSystem system, IFramingSystemData data)
        {
            base.UpdateSystem(system, data);
            system.FurringChannelType = ParseString(data.Frame2Type);
            system.FurringChannelSpacing = ParseString(data.Frame2Spacing);
            // A blank or NA span gives null; the span type stays a separate string.
            system.FurringChannelSpan = ParseNullableInt(data.Frame2Span);
            system.FurringChannelSpanType = ParseString(data.Frame2SpanType);
            system.AnchorAndClipDemand = ParseString(data.Anchor1Demand);
        }
    }
}
