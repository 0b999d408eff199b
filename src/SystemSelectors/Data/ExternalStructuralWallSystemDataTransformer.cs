using System;
using System.Globalization;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IExternalStructuralWallSystemData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="ExternalStructuralWallSystem"/>.
    /// </summary>
    public class ExternalStructuralWallSystemDataTransformer : FentedorSystemDataTransformer<IExternalStructuralWallSystemData, ExternalStructuralWallSystem>
    {
        private readonly IParser<FireResistanceLevel> frlParser;
        private readonly IParser<FentedorSystemLayer> layerParser;

        /// <summary>
        /// Constructs a new <see cref="ExternalStructuralWallSystemDataTransformer"/>
        /// </summary>
        /// <param name="frlParser">Parser able to parse the Fire Resistance Level</param>
        /// <param name="layerParser">Parser able to parse Layers (which are used in compositions)</param>
        public ExternalStructuralWallSystemDataTransformer(IParser<FireResistanceLevel> frlParser, IParser<FentedorSystemLayer> layerParser)
        {
            this.frlParser = frlParser ?? throw new ArgumentNullException(nameof(frlParser));
            this.layerParser = layerParser ?? throw new ArgumentNullException(nameof(layerParser));
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IExternalStructuralWallSystemData"/> to a <see cref="ExternalStructuralWallSystem"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the system provided.</para>
        /// </summary>
        /// <param name="system">The system in which to store the transformed data</param>
        /// <param name="data">The raw data source</param>
        protected override void UpdateSystem(ExternalStructuralWallSystem system, IExternalStructuralWallSystemData data)
        {
            // The base call runs first so the common system fields are set before the structural
            // wall fields.
            base.UpdateSystem(system, data);
            // This type sets no framing code, cavities or internal lining, only the fire, R-value
            // and outer layer fields.
            system.FireProtection = ParseString(data.FireFp);
            system.Frl = frlParser.Parse(data.FireFrl1);
            // double.Parse throws on null, empty or non-numeric text and reads the invariant
            // culture, so a missing R-value stops the transform.
            system.TotalRValue = double.Parse(data.TotalRValueS, CultureInfo.InvariantCulture);
            // The layer slots match the external steel wall: cladding, then the moisture barrier,
            // then the external lining.
            system.ExternalCladding = layerParser.Parse(data.Lining1Type1);
            system.MoistureBarrier = layerParser.Parse(data.Centre1Type1);
            system.ExternalLining = layerParser.Parse(data.Centre2Type1);
        }
    }
}
