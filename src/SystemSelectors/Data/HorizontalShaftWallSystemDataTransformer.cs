using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IHorizontalShaftWallSystemData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="HorizontalShaftWallSystem"/>.
    /// </summary>
    public class HorizontalShaftWallSystemDataTransformer : FentedorSystemDataTransformer<IHorizontalShaftWallSystemData, HorizontalShaftWallSystem>
    {
        private readonly IParser<FireResistanceLevel> frlParser;
        private readonly IParser<FentedorSystemLayer> layerParser;

        /// <summary>
        /// Constructs a new <see cref="HorizontalShaftWallSystemDataTransformer"/>
        /// </summary>
        /// <param name="frlParser">Parser able to parse the Fire Resistance Level</param>
        /// <param name="layerParser">Parser able to parse Layers (which are used in compositions)</param>
        public HorizontalShaftWallSystemDataTransformer(IParser<FireResistanceLevel> frlParser, IParser<FentedorSystemLayer> layerParser)
        {
            this.frlParser = frlParser ?? throw new ArgumentNullException(nameof(frlParser));
            this.layerParser = layerParser ?? throw new ArgumentNullException(nameof(layerParser));
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IHorizontalShaftWallSystemData"/> to a <see cref="HorizontalShaftWallSystem"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the system provided.</para>
        /// </summary>
        /// <param name="system">The system in which to store the transformed data</param>
        /// <param name="data">The raw data source</param>
        protected override void UpdateSystem(HorizontalShaftWallSystem system, IHorizontalShaftWallSystemData data)
        {
            // The base call runs first so the shared fields are filled before the shaft wall
            // fields.
            base.UpdateSystem(system, data);
            system.FramingCode = ParseString(data.FramingCode);
            system.FireProtection = ParseString(data.FireFp);
            system.Frl = frlParser.Parse(data.FireFrl1);
            system.RISF = ParseNullableInt(data.FireRISF);
            // The below-side lining takes a single layer from lining slot 2, while the above side
            // collects both slot 1 layers into a list.
            system.BelowSideLining = layerParser.Parse(data.Lining2Type1);
            // This type uses cavity 1, where the ceilings above use cavity 2.
            system.CavitySize = ParseNullableInt(data.Cavity1Size);
            system.CavityStudSize = ParseNullableInt(data.Cavity1FramingSize);
            system.CavityInsulationType = layerParser.Parse(data.Cavity1InsulType);
            // Null layers are skipped, so AboveSideLinings holds only the parsed ones, with
            // Lining1Type1 before Lining1Type2.
            layerParser.Parse(data.Lining1Type1)?.AddTo(system.AboveSideLinings);
            layerParser.Parse(data.Lining1Type2)?.AddTo(system.AboveSideLinings);
        }
    }
}
