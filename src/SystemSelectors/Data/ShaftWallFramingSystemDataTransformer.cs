/*
 * Fills a shaft wall framing system. After the shared framing fields it reads the frame 1 span,
 * type and spacing, and the three support types.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class ShaftWallFramingSystemDataTransformer : FentedorFramingSystemDataTransformer<IFramingSystemData, ShaftWallFramingSystem>
    {
        private readonly IParser<StudSpec> studSpecParser;

        /// <summary>
        /// The stud spec parser is required; null throws ArgumentNullException.
        /// </summary>
        public ShaftWallFramingSystemDataTransformer(IParser<StudSpec> studSpecParser)
        {
            this.studSpecParser = studSpecParser ?? throw new ArgumentNullException(nameof(studSpecParser));
        }

        protected override void UpdateSystem(ShaftWallFramingSystem system, IFramingSystemData data)
        {
            base.UpdateSystem(system, data);
            // A blank or NA span gives null. The stud type goes through the injected parser and
            // can throw on text it rejects.
            system.MaxWallHeight = ParseNullableInt(data.Frame1Span);
            system.StudType = studSpecParser.Parse(data.Frame1Type);
            system.StudSpacing = ParseString(data.Frame1Spacing);
            system.HeadTrack = ParseString(data.Support1Type1);
            system.BaseTrack = ParseString(data.Support2Type1);
            // In this model the third support is the end track, not a nogging track as in the stud
            // wall transformers.
            system.EndTrack = ParseString(data.Support3Type1);
        }
    }
}
