/*
 * Describes the fields of a shaft wall framing system. It maps frame 1 to the wall height, stud
 * type and spacing, and the three supports to the head, base and end tracks.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class ShaftWallFramingSystemMetaDataTransformer : FentedorFramingSystemMetaDataTransformer<IFramingSystemMetaData, ShaftWallFramingSystemTypeInfo>
    {
        public ShaftWallFramingSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer) : base(fieldTransformer)
        {
        }

        protected override void UpdateSystemTypeInfo(ShaftWallFramingSystemTypeInfo typeInfo, IFramingSystemMetaData metaData)
        {
            // The base call fills the shared framing fields first. Support3Type1Field becomes
            // EndTrackField here, matching the data transformer for this system.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.MaxWallHeightField = Transform(metaData.Frame1SpanField);
            typeInfo.StudTypeField = Transform(metaData.Frame1TypeField);
            typeInfo.StudSpacingField = Transform(metaData.Frame1SpacingField);
            typeInfo.HeadTrackField = Transform(metaData.Support1Type1Field);
            typeInfo.BaseTrackField = Transform(metaData.Support2Type1Field);
            typeInfo.EndTrackField = Transform(metaData.Support3Type1Field);
        }
    }
}
