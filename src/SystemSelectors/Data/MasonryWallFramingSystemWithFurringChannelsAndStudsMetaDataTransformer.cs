/*
 * Describes the fields of a masonry wall framing system with both studs and furring channels.
 * Field descriptions are paired with the same sources the matching data transformer reads, so each
 * model value has a description under the corresponding Field name.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class MasonryWallFramingSystemWithFurringChannelsAndStudsMetaDataTransformer : FentedorFramingSystemMetaDataTransformer<IFramingSystemMetaData, MasonryWallFramingSystemWithFurringChannelsAndStudsTypeInfo>
    {
        public MasonryWallFramingSystemWithFurringChannelsAndStudsMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer) : base(fieldTransformer)
        {
        }

        protected override void UpdateSystemTypeInfo(MasonryWallFramingSystemWithFurringChannelsAndStudsTypeInfo typeInfo, IFramingSystemMetaData metaData)
        {
            // The base call fills the shared framing fields first. Frame 1 and the supports then
            // map to the stud and track fields, and frame 2 and Anchor1 map to the furring channel
            // fields.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.MaxWallHeightField = Transform(metaData.Frame1SpanField);
            typeInfo.StudConfigurationField = Transform(metaData.Frame1ConfigField);
            typeInfo.StudEnhancementField = Transform(metaData.Frame1EnhanceField);
            typeInfo.StudTypeField = Transform(metaData.Frame1TypeField);
            typeInfo.StudSpacingField = Transform(metaData.Frame1SpacingField);
            typeInfo.HeadTrackField = Transform(metaData.Support1Type1Field);
            typeInfo.BaseTrackField = Transform(metaData.Support2Type1Field);
            typeInfo.NoggingTrackField = Transform(metaData.Support3Type1Field);
            // This block repeats the furring-channel-only masonry transformer, so a change to that
            // mapping needs the same change here to stay consistent.
            typeInfo.FurringChannelTypeField = Transform(metaData.Frame2TypeField);
            typeInfo.FurringChannelSpacingField = Transform(metaData.Frame2SpacingField);
            typeInfo.FurringChannelMaxSpanField = Transform(metaData.Frame2SpanField);
            typeInfo.FurringChannelAnchorAndClipDemandField = Transform(metaData.Anchor1DemandField);
        }
    }
}
