/*
 * Describes the fields of a masonry wall framing system with furring channels only, using frame 2
 * and Anchor1 metadata after the shared framing fields.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class MasonryWallFramingSystemWithFurringChannelsMetaDataTransformer : FentedorFramingSystemMetaDataTransformer<IFramingSystemMetaData, MasonryWallFramingSystemWithFurringChannelsTypeInfo>
    {
        public MasonryWallFramingSystemWithFurringChannelsMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer) : base(fieldTransformer)
        {
        }

        protected override void UpdateSystemTypeInfo(MasonryWallFramingSystemWithFurringChannelsTypeInfo typeInfo, IFramingSystemMetaData metaData)
        {
            // The base call runs first so the shared fields are set. The four furring channel
            // fields then use the same sources as
            // MasonryWallFramingSystemWithFurringChannelsDataTransformer.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.FurringChannelTypeField = Transform(metaData.Frame2TypeField);
            typeInfo.FurringChannelSpacingField = Transform(metaData.Frame2SpacingField);
            typeInfo.FurringChannelMaxSpanField = Transform(metaData.Frame2SpanField);
            typeInfo.FurringChannelAnchorAndClipDemandField = Transform(metaData.Anchor1DemandField);
        }
    }
}
