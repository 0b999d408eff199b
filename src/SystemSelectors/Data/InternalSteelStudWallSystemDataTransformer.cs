/*
 * Fills an InternalSteelStudWallSystem from its data record, after the base system fields are set.
 * Most values stay strings or nullable integers. The injected FireResistanceLevel parser reads
 * both fire ratings, and the FentedorSystemLayer parser reads the cavity insulation and up to two
 * lining layers per side.
 */
using System;
using System.Globalization;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class InternalSteelStudWallSystemDataTransformer : FentedorSystemDataTransformer<IInternalSteelStudWallSystemData, InternalSteelStudWallSystem>
    {
        private readonly IParser<FireResistanceLevel> frlParser;
        private readonly IParser<FentedorSystemLayer> layerParser;

        /// <summary>
        /// Both parsers are required; a null argument throws ArgumentNullException.
        /// </summary>
        public InternalSteelStudWallSystemDataTransformer(IParser<FireResistanceLevel> frlParser, IParser<FentedorSystemLayer> layerParser)
        {
            this.frlParser = frlParser ?? throw new ArgumentNullException(nameof(frlParser));
            this.layerParser = layerParser ?? throw new ArgumentNullException(nameof(layerParser));
        }

        protected override void UpdateSystem(InternalSteelStudWallSystem system, IInternalSteelStudWallSystemData data)
        {
            base.UpdateSystem(system, data);
            system.FramingCode = ParseString(data.FramingCode);
            system.FireProtection = ParseString(data.FireFp);
            // FireFrl1 feeds the non-load-bearing rating and FireFrl2 the load-bearing one; the
            // metadata transformer uses the same pairing.
            system.NonLoadBearingFrl = frlParser.Parse(data.FireFrl1);
            system.LoadBearingFrl = frlParser.Parse(data.FireFrl2);
            system.ImpactSoundResistant = ParseString(data.ImpactSoundResistant);
            // Unlike the other values, this one has no blank or NA handling. double.Parse with the
            // invariant culture accepts "3.5" but throws on "3,5", "NA", empty or null text, so
            // the whole Transform fails.
            system.TotalRValue = double.Parse(data.TotalRValueS, CultureInfo.InvariantCulture);
            system.CavitySize = ParseNullableInt(data.Cavity1Size);
            system.CavityStudSize = ParseNullableInt(data.Cavity1FramingSize);
            system.CavityInsulationType = layerParser.Parse(data.Cavity1InsulType);

            // Each lining slot is optional: when the parser returns null, the ?. skips AddTo. A
            // side can therefore receive zero, one or two layers, with type 1 handled before type
            // 2.
            layerParser.Parse(data.Lining1Type1)?.AddTo(system.Side1Linings);
            layerParser.Parse(data.Lining1Type2)?.AddTo(system.Side1Linings);
            layerParser.Parse(data.Lining2Type1)?.AddTo(system.Side2Linings);
            layerParser.Parse(data.Lining2Type2)?.AddTo(system.Side2Linings);
        }
    }
}
