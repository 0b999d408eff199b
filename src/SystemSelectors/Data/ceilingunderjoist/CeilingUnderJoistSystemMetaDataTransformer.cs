/*
 * Builds field metadata for a ceiling under joist system type, binding each property to the source
 * field the matching data transformer reads. Floor covering maps to lining 1 type 1, flooring to
 * centre 1 type 1, ceiling linings to lining 2 types 1 and 2, and the ceiling cavity to cavity 2.
 * Framing code, fire protection, fire resistance level, RISF and impact Lnw are bound as well,
 * after the base fields are set.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data.ceilingunderjoist
{
	public class CeilingUnderJoistSystemMetaDataTransformer : FentedorSystemMetaDataTransformer<ICeilingUnderJoistSystemMetaData, CeilingUnderJoistSystemTypeInfo>
	{
		public CeilingUnderJoistSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
			: base(fieldTransformer)
		{
		}

		protected override void UpdateSystemTypeInfo(CeilingUnderJoistSystemTypeInfo typeInfo, ICeilingUnderJoistSystemMetaData metaData)
		{
			base.UpdateSystemTypeInfo(typeInfo, metaData);
			typeInfo.FramingCodeField = Transform(metaData.FramingCodeField);
			typeInfo.FireProtectionField = Transform(metaData.FireFpField);
			typeInfo.FrlField = Transform(metaData.FireFrl1Field);
			typeInfo.RISFField = Transform(metaData.FireRISFField);
			typeInfo.ImpactLnwField = Transform(metaData.ImpactLnwField);
			typeInfo.FloorCoveringField = Transform(metaData.Lining1Type1Field);
			typeInfo.FlooringField = Transform(metaData.Centre1Type1Field);
			typeInfo.CeilingLining1Field = Transform(metaData.Lining2Type1Field);
			typeInfo.CeilingLining2Field = Transform(metaData.Lining2Type2Field);
			typeInfo.CeilingCavityMinDepthField = Transform(metaData.Cavity2SizeField);
			typeInfo.CeilingCavityInsulationTypeField = Transform(metaData.Cavity2InsulTypeField);
		}
	}
}
