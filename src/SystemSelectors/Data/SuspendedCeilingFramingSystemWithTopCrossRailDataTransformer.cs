/*
 * Fills a suspended ceiling framing system that has a top cross rail, after the shared framing
 * fields. Frame 1 supplies the cross rail span, span type and type, frame 2 the furring channel
 * values, and Anchor1 the anchor and clip demand.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class SuspendedCeilingFramingSystemWithTopCrossRailDataTransformer : FentedorFramingSystemDataTransformer<IFramingSystemData, SuspendedCeilingFramingSystemWithTopCrossRail>
    {
        private readonly IParser<StudSpec> studSpecParser;

        /// <summary>
        /// The stud spec parser is required; null throws ArgumentNullException.
        /// </summary>
        public SuspendedCeilingFramingSystemWithTopCrossRailDataTransformer(IParser<StudSpec> studSpecParser)
        {
            this.studSpecParser = studSpecParser ?? throw new ArgumentNullException(nameof(studSpecParser));
        }

        protected override void UpdateSystem(SuspendedCeilingFramingSystemWithTopCrossRail system, IFramingSystemData data)
        {
            base.UpdateSystem(system, data);

            // Here frame 1 is the top cross rail rather than a stud. Its type is still read by the
            // StudSpec parser, and a blank or NA span gives null.
            system.TopCrossRailSpan = ParseNullableInt(data.Frame1Span);
            system.TopCrossRailSpanType = ParseString(data.Frame1SpanType);
            system.TopCrossRailType = studSpecParser.Parse(data.Frame1Type);

            // This furring channel block matches SuspendedCeilingFramingSystemDataTransformer
            // field for field.
            system.FurringChannelType = ParseString(data.Frame2Type);
            system.FurringChannelSpacing = ParseString(data.Frame2Spacing);
            system.FurringChannelSpan = ParseNullableInt(data.Frame2Span);
            system.FurringChannelSpanType = ParseString(data.Frame2SpanType);

            system.AnchorAndClipDemand = ParseString(data.Anchor1Demand);
        }
    }
}
