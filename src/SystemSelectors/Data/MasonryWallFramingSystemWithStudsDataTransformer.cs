/*
 * Fills a masonry wall framing system with studs only. After the shared framing fields it reads
 * frame 1 for the stud values and the three supports for the head, base and nogging tracks.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class MasonryWallFramingSystemWithStudsDataTransformer : FentedorFramingSystemDataTransformer<IFramingSystemData, MasonryWallFramingSystemWithStuds>
    {
        private readonly IParser<StudSpec> studSpecParser;

        /// <summary>
        /// The stud spec parser is required; null throws ArgumentNullException.
        /// </summary>
        public MasonryWallFramingSystemWithStudsDataTransformer(IParser<StudSpec> studSpecParser)
        {
            this.studSpecParser = studSpecParser ?? throw new ArgumentNullException(nameof(studSpecParser));
        }

        protected override void UpdateSystem(MasonryWallFramingSystemWithStuds system, IFramingSystemData data)
        {
            base.UpdateSystem(system, data);
            // A blank or NA span gives a null MaxWallHeight. Only the stud type is converted by
            // the injected parser; the other values stay strings.
            system.MaxWallHeight = ParseNullableInt(data.Frame1Span);
            system.StudConfiguration = ParseString(data.Frame1Config);
            system.StudEnhancement = ParseString(data.Frame1Enhance);
            system.StudType = studSpecParser.Parse(data.Frame1Type);
            system.StudSpacing = ParseString(data.Frame1Spacing);
            system.HeadTrack = ParseString(data.Support1Type1);
            system.BaseTrack = ParseString(data.Support2Type1);
            system.NoggingTrack = ParseString(data.Support3Type1);
        }
    }
}
