using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="ICeilingUnderSlabSystemData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="CeilingUnderSlabSystem"/>.
    /// </summary>
    public class CeilingUnderSlabSystemDataTransformer : FentedorSystemDataTransformer<ICeilingUnderSlabSystemData, CeilingUnderSlabSystem>
    {
        private readonly IParser<FireResistanceLevel> frlParser;
        private readonly IParser<FentedorSystemLayer> layerParser;

        /// <summary>
        /// Constructs a new <see cref="CeilingUnderSlabSystemDataTransformer"/>
        /// </summary>
        /// <param name="frlParser">Parser able to parse the Fire Resistance Level</param>
        /// <param name="layerParser">Parser able to parse Layers (which are used in compositions)</param>
        public CeilingUnderSlabSystemDataTransformer(IParser<FireResistanceLevel> frlParser, IParser<FentedorSystemLayer> layerParser)
        {
            this.frlParser = frlParser ?? throw new ArgumentNullException(nameof(frlParser));
            this.layerParser = layerParser ?? throw new ArgumentNullException(nameof(layerParser));
        }

        /// <summary>
        /// <para>Copies data from a <see cref="ICeilingUnderSlabSystemData"/> to a <see cref="CeilingUnderSlabSystem"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the system provided.</para>
        /// </summary>
        /// <param name="system">The system in which to store the transformed data</param>
        /// <param name="data">The raw data source</param>
        protected override void UpdateSystem(CeilingUnderSlabSystem system, ICeilingUnderSlabSystemData data)
        {
            // The base call runs first so the shared system fields are filled before the
            // slab-specific ones.
            base.UpdateSystem(system, data);
            system.FramingCode = ParseString(data.FramingCode);
            system.FireProtection = ParseString(data.FireFp);
            system.Frl = frlParser.Parse(data.FireFrl1);
            system.RISF = ParseNullableInt(data.FireRISF);
            // Lnw is read from the impact sound source field and is null when ParseNullableInt
            // gets no number.
            system.Lnw = ParseNullableInt(data.ImpactLnw);
            // On a slab the first lining slot is the floor covering and the first centre slot is
            // the flooring. The same source field name maps to a different property than in the
            // under-roof ceiling.
            system.FloorCovering = ParseString(data.Lining1Type1);
            system.Flooring = ParseString(data.Centre1Type1);
            system.CeilingCavityMinDepth = ParseNullableInt(data.Cavity2Size);
            // The insulation type is parsed as a layer, so it gets the same structure as the
            // linings.
            system.CeilingCavityInsulationType = layerParser.Parse(data.Cavity2InsulType);
            // Null results are skipped, so CeilingLinings keeps only the parsed linings, with
            // Lining2Type1 first and Lining2Type2 second.
            layerParser.Parse(data.Lining2Type1)?.AddTo(system.CeilingLinings);
            layerParser.Parse(data.Lining2Type2)?.AddTo(system.CeilingLinings);
        }
    }
}
