/*
 * Builds field metadata for a ceiling attenuation class system type, pointing each
 * ceiling-specific field at the source field the data transformer reads. These are wrapping 1 type
 * 1, lining 2 types 1 and 2, and the cavity 2 size, insulation type and coverage. The base fields
 * are set first by the shared transformer.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data.ceilingattenuationclass
{
	public class CeilingAttenuationClassSystemMetaDataTransformer : FentedorSystemMetaDataTransformer<ICeilingAttenuationClassSystemMetaData, CeilingAttenuationClassSystemTypeInfo>
	{
		public CeilingAttenuationClassSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
			: base(fieldTransformer)
		{
		}

		protected override void UpdateSystemTypeInfo(CeilingAttenuationClassSystemTypeInfo typeInfo, ICeilingAttenuationClassSystemMetaData metaData)
		{
			base.UpdateSystemTypeInfo(typeInfo, metaData);
			typeInfo.AcousticBarrierField = Transform(metaData.Wrapping1Type1Field);
			typeInfo.CeilingLining1Field = Transform(metaData.Lining2Type1Field);
			typeInfo.CeilingLining2Field = Transform(metaData.Lining2Type2Field);
			typeInfo.CeilingCavityMinDepthField = Transform(metaData.Cavity2SizeField);
			typeInfo.CeilingCavityInsulationTypeField = Transform(metaData.Cavity2InsulTypeField);
			typeInfo.CeilingCavityInsulationCoverageField = Transform(metaData.Cavity2InsulCoverageField);
		}
	}
}
