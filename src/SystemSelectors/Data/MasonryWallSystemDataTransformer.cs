/*
 * Builds a masonry wall model from a masonry wall record. The shared fields come from the base
 * transformer, fire ratings from an injected FRL parser, and layers from an injected layer parser.
 * Nothing is kept between calls apart from the two parsers.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;
using System;
using System.Globalization;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class MasonryWallSystemDataTransformer : FentedorSystemDataTransformer<IMasonryWallSystemData, MasonryWallSystem>
    {
        private readonly IParser<MasonryFireResistanceLevel> frlParser;
        private readonly IParser<FentedorSystemLayer> layerParser;

        public MasonryWallSystemDataTransformer(IParser<MasonryFireResistanceLevel> frlParser, IParser<FentedorSystemLayer> layerParser)
        {
            this.frlParser = frlParser ?? throw new ArgumentNullException(nameof(frlParser));
            this.layerParser = layerParser ?? throw new ArgumentNullException(nameof(layerParser));
        }

        /// <summary>
        /// base.UpdateSystem runs first, so the shared fields are set before the masonry-specific
        /// ones.
        /// </summary>
        protected override void UpdateSystem(MasonryWallSystem system, IMasonryWallSystemData data)
        {
            base.UpdateSystem(system, data);
            system.FramingCode = ParseString(data.FramingCode);
            system.FireProtection = ParseString(data.FireFp);
            system.Frl = frlParser.Parse(data.FireFrl1);
            // Side 1 of the record is the masonry side and side 2 the sheeted side; the cavities
            // and linings below use the same numbering.
            system.MasonrySideFrl = frlParser.Parse(data.FireSide1Frl1);
            system.SheetedSideFrl = frlParser.Parse(data.FireSide2Frl1);
            system.ImpactSoundResistant = ParseString(data.ImpactSoundResistant);
            // Invariant culture reads "2.5" as 2.5 whatever the user's locale. Unlike the nullable
            // cavity sizes, a missing or malformed value throws here.
            system.TotalRValue = double.Parse(data.TotalRValueS, CultureInfo.InvariantCulture);
            system.Masonry = layerParser.Parse(data.Centre1Type1);
            system.Side1CavitySize = ParseNullableInt(data.Cavity1Size);
            system.Side1CavityFramingSize = ParseNullableInt(data.Cavity1FramingSize);
            system.Side1CavityInsulationType = layerParser.Parse(data.Cavity1InsulType);
            system.Side2CavitySize = ParseNullableInt(data.Cavity2Size);
            system.Side2CavityFramingSize = ParseNullableInt(data.Cavity2FramingSize);
            system.Side2CavityInsulationType = layerParser.Parse(data.Cavity2InsulType);
            // The ?. operator skips any lining the parser returns as null. So a record with only
            // Lining1Type1 adds a single layer to Side1Linings, and Type1 is always added before
            // Type2.
            layerParser.Parse(data.Lining1Type1)?.AddTo(system.Side1Linings);
            layerParser.Parse(data.Lining1Type2)?.AddTo(system.Side1Linings);
            layerParser.Parse(data.Lining2Type1)?.AddTo(system.Side2Linings);
            layerParser.Parse(data.Lining2Type2)?.AddTo(system.Side2Linings);
        }
    }
}
