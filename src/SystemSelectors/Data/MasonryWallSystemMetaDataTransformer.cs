/*
 * Builds the masonry wall type-info model. After the shared fields from the base, it pairs each
 * masonry-specific field description with the model field that holds the matching value in
 * MasonryWallSystemDataTransformer.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class MasonryWallSystemMetaDataTransformer : FentedorSystemMetaDataTransformer<IMasonryWallSystemMetaData, MasonryWallSystemTypeInfo>
    {
        public MasonryWallSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer) : base(fieldTransformer)
        {
        }

        /// <summary>
        /// Lining and centre descriptions are named by position: Lining1Type1 and Lining1Type2
        /// become Side1Layer1 and Side1Layer2, Centre1Type1 becomes CentreLayer, and Lining2 maps
        /// to side 2. This matches where the data transformer puts those layers.
        /// </summary>
        protected override void UpdateSystemTypeInfo(MasonryWallSystemTypeInfo typeInfo, IMasonryWallSystemMetaData metaData)
        {
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.FramingCodeField = Transform(metaData.FramingCodeField);
            typeInfo.FireProtectionField = Transform(metaData.FireFpField);
            typeInfo.FrlField = Transform(metaData.FireFrl1Field);
            // FireSide1 describes the masonry side and FireSide2 the sheeted side, the same
            // pairing the data transformer uses.
            typeInfo.MasonrySideFrlField = Transform(metaData.FireSide1Frl1Field);
            typeInfo.SheetedSideFrlField = Transform(metaData.FireSide2Frl1Field);
            typeInfo.ImpactSoundResistantField = Transform(metaData.ImpactSoundResistantField);
            typeInfo.TotalRValueField = Transform(metaData.TotalRValueSField);
            typeInfo.Side1Layer1Field = Transform(metaData.Lining1Type1Field);
            typeInfo.Side1Layer2Field = Transform(metaData.Lining1Type2Field);
            typeInfo.CentreLayerField = Transform(metaData.Centre1Type1Field);
            typeInfo.Side2Layer1Field = Transform(metaData.Lining2Type1Field);
            typeInfo.Side2Layer2Field = Transform(metaData.Lining2Type2Field);
            typeInfo.Side1CavitySizeField = Transform(metaData.Cavity1SizeField);
            typeInfo.Side1CavityFramingSizeField = Transform(metaData.Cavity1FramingSizeField);
            typeInfo.Side1CavityInsulationTypeField = Transform(metaData.Cavity1InsulTypeField);
            typeInfo.Side2CavitySizeField = Transform(metaData.Cavity2SizeField);
            typeInfo.Side2CavityFramingSizeField = Transform(metaData.Cavity2FramingSizeField);
            typeInfo.Side2CavityInsulationTypeField = Transform(metaData.Cavity2InsulTypeField);
        }
    }
}
