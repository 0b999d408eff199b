/*
 * Describes the fields of a masonry wall framing system with studs only. It maps frame 1 and the
 * three supports to the stud and track field descriptions after the shared framing fields.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class MasonryWallFramingSystemWithStudsMetaDataTransformer : FentedorFramingSystemMetaDataTransformer<IFramingSystemMetaData, MasonryWallFramingSystemWithStudsTypeInfo>
    {
        public MasonryWallFramingSystemWithStudsMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer) : base(fieldTransformer)
        {
        }

        protected override void UpdateSystemTypeInfo(MasonryWallFramingSystemWithStudsTypeInfo typeInfo, IFramingSystemMetaData metaData)
        {
            // The base call fills the shared framing fields first. The stud and track pairing that
            // follows is the same as in the internal steel stud wall framing transformer.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.MaxWallHeightField = Transform(metaData.Frame1SpanField);
            typeInfo.StudConfigurationField = Transform(metaData.Frame1ConfigField);
            typeInfo.StudEnhancementField = Transform(metaData.Frame1EnhanceField);
            typeInfo.StudTypeField = Transform(metaData.Frame1TypeField);
            typeInfo.StudSpacingField = Transform(metaData.Frame1SpacingField);
            typeInfo.HeadTrackField = Transform(metaData.Support1Type1Field);
            typeInfo.BaseTrackField = Transform(metaData.Support2Type1Field);
            typeInfo.NoggingTrackField = Transform(metaData.Support3Type1Field);
        }
    }
}
