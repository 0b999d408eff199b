/*
 * Builds the shaft wall type-info model by adding the shaft-wall-specific field descriptions to
 * the shared ones, using the same source-to-model pairing as ShaftWallSystemDataTransformer.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class ShaftWallSystemMetaDataTransformer : FentedorSystemMetaDataTransformer<IShaftWallSystemMetaData, ShaftWallSystemTypeInfo>
    {
        public ShaftWallSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer) : base(fieldTransformer)
        {
        }

        /// <summary>
        /// Lining1 descriptions become the shaft-side layer fields and Lining2 the room-side ones.
        /// FireFrl1 describes the non-load-bearing rating and FireFrl2 the load-bearing one.
        /// </summary>
        protected override void UpdateSystemTypeInfo(ShaftWallSystemTypeInfo typeInfo, IShaftWallSystemMetaData metaData)
        {
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.FramingCodeField = Transform(metaData.FramingCodeField);
            typeInfo.FireProtectionField = Transform(metaData.FireFpField);
            typeInfo.NonLoadBearingFrlField = Transform(metaData.FireFrl1Field);
            typeInfo.LoadBearingFrlField = Transform(metaData.FireFrl2Field);
            typeInfo.ImpactSoundResistantField = Transform(metaData.ImpactSoundResistantField);
            typeInfo.TotalRValueField = Transform(metaData.TotalRValueSField);
            typeInfo.ShaftSideLayer1Field = Transform(metaData.Lining1Type1Field);
            typeInfo.ShaftSideLayer2Field = Transform(metaData.Lining1Type2Field);
            typeInfo.RoomSideLayer1Field = Transform(metaData.Lining2Type1Field);
            typeInfo.RoomSideLayer2Field = Transform(metaData.Lining2Type2Field);
            // No Cavity2 descriptions are read; the single cavity's fields take the Cavity1 ones.
            typeInfo.CavitySizeField = Transform(metaData.Cavity1SizeField);
            typeInfo.CavityFramingSizeField = Transform(metaData.Cavity1FramingSizeField);
            typeInfo.CavityInsulationTypeField = Transform(metaData.Cavity1InsulTypeField);
        }
    }
}
