/*
 * Builds a shaft wall model from a shaft wall record, adding fire, sound, thermal, cavity and
 * lining values to the shared fields set by the base transformer. It reads a single cavity, taken
 * from the record's Cavity1 fields.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;
using System;
using System.Globalization;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class ShaftWallSystemDataTransformer : FentedorSystemDataTransformer<IShaftWallSystemData, ShaftWallSystem>
    {
        private readonly IParser<FireResistanceLevel> frlParser;
        private readonly IParser<FentedorSystemLayer> layerParser;

        public ShaftWallSystemDataTransformer(IParser<FireResistanceLevel> frlParser, IParser<FentedorSystemLayer> layerParser)
        {
            this.frlParser = frlParser ?? throw new ArgumentNullException(nameof(frlParser));
            this.layerParser = layerParser ?? throw new ArgumentNullException(nameof(layerParser));
        }

        protected override void UpdateSystem(ShaftWallSystem system, IShaftWallSystemData data)
        {
            base.UpdateSystem(system, data);
            system.FramingCode = ParseString(data.FramingCode);
            system.FireProtection = ParseString(data.FireFp);
            // FireFrl1 is the non-load-bearing rating and FireFrl2 the load-bearing one; both go
            // through the same parser.
            system.NonLoadBearingFrl = frlParser.Parse(data.FireFrl1);
            system.LoadBearingFrl = frlParser.Parse(data.FireFrl2);
            system.ImpactSoundResistant = ParseString(data.ImpactSoundResistant);
            // Parsed with invariant culture so that a decimal point is read the same under any
            // locale; a null or malformed value throws.
            system.TotalRValue = double.Parse(data.TotalRValueS, CultureInfo.InvariantCulture);
            system.CavitySize = ParseNullableInt(data.Cavity1Size);
            system.CavityStudSize = ParseNullableInt(data.Cavity1FramingSize);
            system.CavityInsulationType = layerParser.Parse(data.Cavity1InsulType);
            // Lining1 fields feed the shaft side and Lining2 fields the room side. Null parse
            // results are skipped, and Type1 is added before Type2.
            layerParser.Parse(data.Lining1Type1)?.AddTo(system.ShaftSideLinings);
            layerParser.Parse(data.Lining1Type2)?.AddTo(system.ShaftSideLinings);
            layerParser.Parse(data.Lining2Type1)?.AddTo(system.RoomSideLinings);
            layerParser.Parse(data.Lining2Type2)?.AddTo(system.RoomSideLinings);
        }
    }
}
