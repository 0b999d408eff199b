/*
 * Builds the layered composition of a system from the flat detail record in a fixed order: side 1
 * linings, then the side 1, centre and side 2 cavities, then side 2 linings. Each step is handed
 * to the injected lining or cavity parser. Parser exceptions are not caught, so one malformed
 * field stops the whole transform.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Select;

namespace Fentedor.Revit.SystemSelectors.Data
{
	public class SelectSystemCompositionDataTransformer : FentedorDataTransformer<SelectSystemDetailData, SelectSystemComposition>
	{
		private readonly ISelectLiningParser liningParser;

		private readonly ISelectCavityParser cavityParser;

		public SelectSystemCompositionDataTransformer(ISelectLiningParser liningParser, ISelectCavityParser cavityParser)
		{
			// Both parsers are required; a null argument fails at construction rather than on the
			// first transform.
			this.liningParser = liningParser ?? throw new ArgumentNullException("liningParser");
			this.cavityParser = cavityParser ?? throw new ArgumentNullException("cavityParser");
		}

		protected override void UpdateSystem(SelectSystemComposition composition, SelectSystemDetailData data)
		{
			// A side's second lining is only read when its first one parsed, so a Type2 value
			// behind a blank or NA Type1 is dropped. Side 2 below follows the same rule.
			if (liningParser.TryParse(data.Composition.Lining1Type1, data.Composition.Lining1Comments1, out var side1Lining1))
			{
				composition.Side1.Add(side1Lining1);
				if (liningParser.TryParse(data.Composition.Lining1Type2, data.Composition.Lining1Comments2, out var side1Lining2))
				{
					composition.Side1.Add(side1Lining2);
				}
			}
			// Each cavity slot is set only when its description is present; otherwise the property
			// keeps whatever value the composition already had.
			if (cavityParser.TryParse(data.Properties.Cavity1Des, data.Properties.Cavity1Size, data.Composition.FramingDes1, data.Properties.Cavity1FramingType, data.Properties.Cavity1FramingSize, data.Composition.FramingComments1, data.Properties.Cavity1InsulType, data.Properties.Cavity1InsulCoverage, out var cavity1))
			{
				composition.Cavity1 = cavity1;
			}
			if (cavityParser.TryParse(data.Properties.CavityCentreDes, data.Properties.CavityCentreSize, data.Composition.FramingDesCentre, data.Properties.CavityCentreFramingType, data.Properties.CavityCentreFramingSize, data.Composition.FramingCommentsCentre, data.Properties.CavityCentreInsulType, data.Properties.CavityCentreInsulCoverage, out var cavityCentre))
			{
				composition.CavityCentre = cavityCentre;
			}
			if (cavityParser.TryParse(data.Properties.Cavity2Des, data.Properties.Cavity2Size, data.Composition.FramingDes2, data.Properties.Cavity2FramingType, data.Properties.Cavity2FramingSize, data.Composition.FramingComments2, data.Properties.Cavity2InsulType, data.Properties.Cavity2InsulCoverage, out var cavity2))
			{
				composition.Cavity2 = cavity2;
			}
			if (liningParser.TryParse(data.Composition.Lining2Type1, data.Composition.Lining2Comments1, out var side2Lining1))
			{
				composition.Side2.Add(side2Lining1);
				if (liningParser.TryParse(data.Composition.Lining2Type2, data.Composition.Lining2Comments2, out var side2Lining2))
				{
					composition.Side2.Add(side2Lining2);
				}
			}
		}
	}
}
