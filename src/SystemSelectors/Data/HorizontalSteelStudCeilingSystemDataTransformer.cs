using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IHorizontalSteelStudCeilingSystemData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="HorizontalSteelStudCeilingSystem"/>.
    /// </summary>
    public class HorizontalSteelStudCeilingSystemDataTransformer : FentedorSystemDataTransformer<IHorizontalSteelStudCeilingSystemData, HorizontalSteelStudCeilingSystem>
    {
        private readonly IParser<FireResistanceLevel> frlParser;
        private readonly IParser<FentedorSystemLayer> layerParser;

        /// <summary>
        /// Constructs a new <see cref="HorizontalSteelStudCeilingSystemDataTransformer"/>
        /// </summary>
        /// <param name="frlParser">Parser able to parse the Fire Resistance Level</param>
        /// <param name="layerParser">Parser able to parse Layers (which are used in compositions)</param>
        public HorizontalSteelStudCeilingSystemDataTransformer(IParser<FireResistanceLevel> frlParser, IParser<FentedorSystemLayer> layerParser)
        {
            this.frlParser = frlParser ?? throw new ArgumentNullException(nameof(frlParser));
            this.layerParser = layerParser ?? throw new ArgumentNullException(nameof(layerParser));
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IHorizontalSteelStudCeilingSystemData"/> to a <see cref="HorizontalSteelStudCeilingSystem"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the system provided.</para>
        /// </summary>
        /// <param name="system">The system in which to store the transformed data</param>
        /// <param name="data">The raw data source</param>
        protected override void UpdateSystem(HorizontalSteelStudCeilingSystem system, IHorizontalSteelStudCeilingSystemData data)
        {
            // The base call runs first so the common system fields are set before the ceiling
            // fields.
            base.UpdateSystem(system, data);
            system.FramingCode = ParseString(data.FramingCode);
            system.FireProtection = ParseString(data.FireFp);
            // The two fire ratings are directional: FireFrl1 is the rating from above and FireFrl2
            // the rating from below. No single Frl is set.
            system.FrlFromAbove = frlParser.Parse(data.FireFrl1);
            system.FrlFromBelow = frlParser.Parse(data.FireFrl2);
            // Lining slot 1 is the above side and slot 2 the below side, each a single layer that
            // may be null.
            system.AboveSideLining = layerParser.Parse(data.Lining1Type1);
            system.BelowSideLining = layerParser.Parse(data.Lining2Type1);
            // The cavity fields come from cavity 1.
            system.CavitySize = ParseNullableInt(data.Cavity1Size);
            system.CavityInsulationType = layerParser.Parse(data.Cavity1InsulType);
        }
    }
}
