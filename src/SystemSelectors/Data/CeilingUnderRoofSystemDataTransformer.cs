using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="ICeilingUnderRoofSystemData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="CeilingUnderRoofSystem"/>.
    /// </summary>
    public class CeilingUnderRoofSystemDataTransformer : FentedorSystemDataTransformer<ICeilingUnderRoofSystemData, CeilingUnderRoofSystem>
    {
        private readonly IParser<FireResistanceLevel> frlParser;
        private readonly IParser<FentedorSystemLayer> layerParser;

        /// <summary>
        /// Constructs a new <see cref="CeilingUnderRoofSystemDataTransformer"/>
        /// </summary>
        /// <param name="frlParser">Parser able to parse the Fire Resistance Level</param>
        /// <param name="layerParser">Parser able to parse Layers (which are used in compositions)</param>
        public CeilingUnderRoofSystemDataTransformer(IParser<FireResistanceLevel> frlParser, IParser<FentedorSystemLayer> layerParser)
        {
            this.frlParser = frlParser ?? throw new ArgumentNullException(nameof(frlParser));
            this.layerParser = layerParser ?? throw new ArgumentNullException(nameof(layerParser));
        }

        /// <summary>
        /// <para>Copies data from a <see cref="ICeilingUnderRoofSystemData"/> to a <see cref="CeilingUnderRoofSystem"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the system provided.</para>
        /// </summary>
        /// <param name="system">The system in which to store the transformed data</param>
        /// <param name="data">The raw data source</param>
        protected override void UpdateSystem(CeilingUnderRoofSystem system, ICeilingUnderRoofSystemData data)
        {
            // The base call runs first so the shared fields are filled before the ceiling-specific
            // ones; dropping it leaves the common system data unset.
            base.UpdateSystem(system, data);
            system.FramingCode = ParseString(data.FramingCode);
            system.FireProtection = ParseString(data.FireFp);
            // The fire resistance level goes through the injected parser, not ParseString, so its
            // format rules live in one place shared by every transformer.
            system.Frl = frlParser.Parse(data.FireFrl1);
            system.RISF = ParseNullableInt(data.FireRISF);
            // The roof lining and sarking are kept as plain strings, unlike the ceiling linings
            // below, which are parsed into layers.
            system.RoofLining = ParseString(data.Lining1Type1);
            system.RoofSarking = ParseString(data.Lining1Type2);
            system.CeilingCavityMinDepth = ParseNullableInt(data.Cavity2Size);
            // The insulation type is parsed as a layer, so it gets the same structure as the
            // linings rather than being kept as a string.
            system.CeilingCavityInsulationType = layerParser.Parse(data.Cavity2InsulType);
            // The null-conditional call skips a lining the parser returns null for, so
            // CeilingLinings holds only the layers that parsed. The first lining is added before
            // the second, which keeps the catalogue order.
            layerParser.Parse(data.Lining2Type1)?.AddTo(system.CeilingLinings);
            layerParser.Parse(data.Lining2Type2)?.AddTo(system.CeilingLinings);
        }
    }
}
