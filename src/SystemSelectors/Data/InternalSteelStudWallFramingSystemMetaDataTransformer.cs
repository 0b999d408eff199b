/*
 * Describes the fields of an internal steel stud wall framing system. After the shared framing
 * fields it maps the first frame's span, configuration, enhancement, type and spacing, and the
 * three support types, to stud and track field descriptions.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class InternalSteelStudWallFramingSystemMetaDataTransformer : FentedorFramingSystemMetaDataTransformer<IFramingSystemMetaData, InternalSteelStudWallFramingSystemTypeInfo>
    {
        public InternalSteelStudWallFramingSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
            : base(fieldTransformer)
        {
        }

        protected override void UpdateSystemTypeInfo(InternalSteelStudWallFramingSystemTypeInfo typeInfo, IFramingSystemMetaData metaData)
        {
            // The base call fills the common framing fields first. Frame1Span becomes
            // MaxWallHeightField, and Support1 to Support3 become head, base and nogging track in
            // that order, the same pairing the masonry-with-studs transformers use.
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
