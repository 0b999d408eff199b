/*
 * Describes the fields of an internal steel stud wall system for its type info. Each metadata
 * field is paired with the source the data transformer reads, such as FireFrl1 for the
 * non-load-bearing rating and the Cavity1 fields for the cavity.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class InternalSteelStudWallSystemMetaDataTransformer : FentedorSystemMetaDataTransformer<IInternalSteelStudWallSystemMetaData, InternalSteelStudWallSystemTypeInfo>
    {
        public InternalSteelStudWallSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer) : base(fieldTransformer)
        {
        }

        protected override void UpdateSystemTypeInfo(InternalSteelStudWallSystemTypeInfo typeInfo, IInternalSteelStudWallSystemMetaData metaData)
        {
            // The base call fills the shared system fields first. The code then adds the framing
            // code, fire protection, both fire ratings, impact sound and the total R-value.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.FramingCodeField = Transform(metaData.FramingCodeField);
            typeInfo.FireProtectionField = Transform(metaData.FireFpField);
            typeInfo.NonLoadBearingFrlField = Transform(metaData.FireFrl1Field);
            typeInfo.LoadBearingFrlField = Transform(metaData.FireFrl2Field);
            typeInfo.ImpactSoundResistantField = Transform(metaData.ImpactSoundResistantField);
            typeInfo.TotalRValueField = Transform(metaData.TotalRValueSField);
            // Lining1 maps to side 1 and Lining2 to side 2, and Type1 and Type2 map to layers 1
            // and 2. This matches how the data transformer fills Side1Linings and Side2Linings.
            typeInfo.Side1Layer1Field = Transform(metaData.Lining1Type1Field);
            typeInfo.Side1Layer2Field = Transform(metaData.Lining1Type2Field);
            typeInfo.Side2Layer1Field = Transform(metaData.Lining2Type1Field);
            typeInfo.Side2Layer2Field = Transform(metaData.Lining2Type2Field);
            typeInfo.CavitySizeField = Transform(metaData.Cavity1SizeField);
            typeInfo.CavityFramingSizeField = Transform(metaData.Cavity1FramingSizeField);
            typeInfo.CavityInsulationTypeField = Transform(metaData.Cavity1InsulTypeField);
        }
    }
}
