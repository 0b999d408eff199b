using System;
using System.Globalization;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IExternalSteelWallSystemData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="ExternalSteelWallSystem"/>.
    /// </summary>
    public class ExternalSteelWallSystemDataTransformer : FentedorSystemDataTransformer<IExternalSteelWallSystemData, ExternalSteelWallSystem>
    {
        private readonly IParser<FireResistanceLevel> frlParser;
        private readonly IParser<FentedorSystemLayer> layerParser;

        /// <summary>
        /// Constructs a new <see cref="ExternalSteelWallSystemDataTransformer"/>
        /// </summary>
        /// <param name="frlParser">Parser able to parse the Fire Resistance Level</param>
        /// <param name="layerParser">Parser able to parse Layers (which are used in compositions)</param>
        public ExternalSteelWallSystemDataTransformer(IParser<FireResistanceLevel> frlParser, IParser<FentedorSystemLayer> layerParser)
        {
            this.frlParser = frlParser ?? throw new ArgumentNullException(nameof(frlParser));
            this.layerParser = layerParser ?? throw new ArgumentNullException(nameof(layerParser));
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IExternalSteelWallSystemData"/> to a <see cref="ExternalSteelWallSystem"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the system provided.</para>
        /// </summary>
        /// <param name="system">The system in which to store the transformed data</param>
        /// <param name="data">The raw data source</param>
        protected override void UpdateSystem(ExternalSteelWallSystem system, IExternalSteelWallSystemData data)
        {
            // The base call runs first so the common system fields are set before the
            // wall-specific ones.
            base.UpdateSystem(system, data);
            system.FramingCode = ParseString(data.FramingCode);
            system.FireProtection = ParseString(data.FireFp);
            system.Frl = frlParser.Parse(data.FireFrl1);
            // Side 1 holds the outside fire resistance level and side 2 the inside one, next to
            // the overall Frl taken from FireFrl1.
            system.OutsideFrl = frlParser.Parse(data.FireSide1Frl1);
            system.InsideFrl = frlParser.Parse(data.FireSide2Frl1);
            system.ImpactSoundResistant = ParseString(data.ImpactSoundResistant);
            // double.Parse reads the invariant culture and throws on null, empty or non-numeric text,
            // so a missing R-value makes the whole transform fail. The int fields, by contrast, go
            // through ParseNullableInt.
            system.TotalRValue = double.Parse(data.TotalRValueS, CultureInfo.InvariantCulture);
            // The layers run from outside to inside: cladding in the first lining slot, the
            // moisture barrier and external lining in the centre slots, and the internal lining in
            // the second lining slot.
            system.ExternalCladding = layerParser.Parse(data.Lining1Type1);
            system.MoistureBarrier = layerParser.Parse(data.Centre1Type1);
            system.ExternalLining = layerParser.Parse(data.Centre2Type1);
            system.InternalLining = layerParser.Parse(data.Lining2Type1);
            // Cavity 1 is the cladding cavity and cavity 2 is the wall cavity, which also carries
            // the framing size and the insulation.
            system.CladdingCavitySize = ParseNullableInt(data.Cavity1Size);
            system.WallCavitySize = ParseNullableInt(data.Cavity2Size);
            system.WallCavityFramingSize = ParseNullableInt(data.Cavity2FramingSize);
            system.WallCavityInsulationType = layerParser.Parse(data.Cavity2InsulType);
        }
    }
}
