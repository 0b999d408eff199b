/*
 * Fills a masonry wall framing system with furring channels only, reading frame 2 and the first
 * anchor demand after the shared framing fields.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class MasonryWallFramingSystemWithFurringChannelsDataTransformer : FentedorFramingSystemDataTransformer<IFramingSystemData, MasonryWallFramingSystemWithFurringChannels>
    {
        protected override void UpdateSystem(MasonryWallFramingSystemWithFurringChannels system, IFramingSystemData data)
        {
            base.UpdateSystem(system, data);
            system.FurringChannelType = ParseString(data.Frame2Type);
            system.FurringChannelSpacing = ParseString(data.Frame2Spacing);
            // A blank or NA span gives null; other non-integer text throws from int.Parse.
            system.FurringChannelMaxSpan = ParseNullableInt(data.Frame2Span);
            system.FurringChannelAnchorAndClipDemand = ParseString(data.Anchor1Demand);
        }
    }
}
