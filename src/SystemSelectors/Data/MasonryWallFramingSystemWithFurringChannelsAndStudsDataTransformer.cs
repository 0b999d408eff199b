/*
 * Fills a masonry wall framing system that has both studs and furring channels, after the shared
 * framing fields. Frame 1 supplies the stud values, the three supports supply the head, base and
 * nogging tracks, and frame 2 and the first anchor supply the furring channel values.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class MasonryWallFramingSystemWithFurringChannelsAndStudsDataTransformer : FentedorFramingSystemDataTransformer<IFramingSystemData, MasonryWallFramingSystemWithFurringChannelsAndStuds>
    {
        private readonly IParser<StudSpec> studSpecParser;

        /// <summary>
        /// The stud spec parser is required; null throws ArgumentNullException.
        /// </summary>
        public MasonryWallFramingSystemWithFurringChannelsAndStudsDataTransformer(IParser<StudSpec> studSpecParser)
        {
            this.studSpecParser = studSpecParser ?? throw new ArgumentNullException(nameof(studSpecParser));
        }

        protected override void UpdateSystem(MasonryWallFramingSystemWithFurringChannelsAndStuds system, IFramingSystemData data)
        {
            base.UpdateSystem(system, data);
            // Spans go through ParseNullableInt, so blank or NA text gives null while other
            // non-integer text throws. The stud type alone goes through the injected parser
            // instead of staying a string.
            system.MaxWallHeight = ParseNullableInt(data.Frame1Span);
            system.StudConfiguration = ParseString(data.Frame1Config);
            system.StudEnhancement = ParseString(data.Frame1Enhance);
            system.StudType = studSpecParser.Parse(data.Frame1Type);
            system.StudSpacing = ParseString(data.Frame1Spacing);
            system.HeadTrack = ParseString(data.Support1Type1);
            system.BaseTrack = ParseString(data.Support2Type1);
            system.NoggingTrack = ParseString(data.Support3Type1);
            // This furring channel block matches
            // MasonryWallFramingSystemWithFurringChannelsDataTransformer field for field.
            system.FurringChannelType = ParseString(data.Frame2Type);
            system.FurringChannelSpacing = ParseString(data.Frame2Spacing);
            system.FurringChannelMaxSpan = ParseNullableInt(data.Frame2Span);
            system.FurringChannelAnchorAndClipDemand = ParseString(data.Anchor1Demand);
        }
    }
}
