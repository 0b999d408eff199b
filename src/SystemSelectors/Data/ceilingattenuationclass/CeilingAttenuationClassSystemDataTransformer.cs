/*
 * Fills a ceiling attenuation class system from its flat data record, after the base class has set
 * the shared fields. The first wrapping becomes the acoustic barrier, and the cavity 2 fields
 * describe the ceiling cavity. Lining 2 type 1 and type 2 become the ceiling linings, in that
 * order.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data.ceilingattenuationclass
{
	public class CeilingAttenuationClassSystemDataTransformer : FentedorSystemDataTransformer<ICeilingAttenuationClassSystemData, CeilingAttenuationClassSystem>
	{
		private readonly IParser<FentedorSystemLayer> layerParser;

		public CeilingAttenuationClassSystemDataTransformer(IParser<FentedorSystemLayer> layerParser)
		{
			this.layerParser = layerParser ?? throw new ArgumentNullException("layerParser");
		}

		protected override void UpdateSystem(CeilingAttenuationClassSystem system, ICeilingAttenuationClassSystemData data)
		{
			base.UpdateSystem(system, data);
			system.AcousticBarrier = ParseString(data.Wrapping1Type1);
			system.CeilingCavityMinDepth = ParseNullableInt(data.Cavity2Size);
			system.CeilingCavityInsulationType = layerParser.Parse(data.Cavity2InsulType);
			system.CeilingCavityInsulationCoverage = ParseString(data.Cavity2InsulCoverage);
			// A lining text that parses to null is skipped, so the list holds zero, one or two
			// layers.
			layerParser.Parse(data.Lining2Type1)?.AddTo(system.CeilingLinings);
			layerParser.Parse(data.Lining2Type2)?.AddTo(system.CeilingLinings);
		}
	}
}
