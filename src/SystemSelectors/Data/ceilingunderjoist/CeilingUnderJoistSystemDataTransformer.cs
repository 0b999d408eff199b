/*
 * Fills a ceiling under joist system from its flat data record, after the base class has set the
 * shared fields. It reads the framing code, fire protection, fire resistance level, RISF and
 * impact Lnw. Lining 1 type 1 is stored as the floor covering and centre 1 type 1 as the flooring.
 * The cavity 2 fields and lining 2 types 1 and 2 describe the ceiling below.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.Parsers;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data.ceilingunderjoist
{
	public class CeilingUnderJoistSystemDataTransformer : FentedorSystemDataTransformer<ICeilingUnderJoistSystemData, CeilingUnderJoistSystem>
	{
		private readonly IParser<FireResistanceLevel> frlParser;

		private readonly IParser<FentedorSystemLayer> layerParser;

		public CeilingUnderJoistSystemDataTransformer(IParser<FireResistanceLevel> frlParser, IParser<FentedorSystemLayer> layerParser)
		{
			this.frlParser = frlParser ?? throw new ArgumentNullException("frlParser");
			this.layerParser = layerParser ?? throw new ArgumentNullException("layerParser");
		}

		protected override void UpdateSystem(CeilingUnderJoistSystem system, ICeilingUnderJoistSystemData data)
		{
			base.UpdateSystem(system, data);
			system.FramingCode = ParseString(data.FramingCode);
			system.FireProtection = ParseString(data.FireFp);
			system.Frl = frlParser.Parse(data.FireFrl1);
			system.RISF = ParseNullableInt(data.FireRISF);
			system.Lnw = ParseNullableInt(data.ImpactLnw);
			system.FloorCovering = ParseString(data.Lining1Type1);
			system.Flooring = ParseString(data.Centre1Type1);
			system.CeilingCavityMinDepth = ParseNullableInt(data.Cavity2Size);
			system.CeilingCavityInsulationType = layerParser.Parse(data.Cavity2InsulType);
			// Ceiling linings that parse to null are left out, and type 1 stays ahead of type 2.
			layerParser.Parse(data.Lining2Type1)?.AddTo(system.CeilingLinings);
			layerParser.Parse(data.Lining2Type2)?.AddTo(system.CeilingLinings);
		}
	}
}
