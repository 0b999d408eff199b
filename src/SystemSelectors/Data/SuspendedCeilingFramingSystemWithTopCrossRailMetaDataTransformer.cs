/*
 * Describes the fields of a suspended ceiling framing system with a top cross rail. Frame 1
 * metadata goes to the cross rail fields, frame 2 to the furring channel fields, and Anchor1 to
 * the anchor and clip demand.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class SuspendedCeilingFramingSystemWithTopCrossRailMetaDataTransformer : FentedorFramingSystemMetaDataTransformer<IFramingSystemMetaData, SuspendedCeilingFramingSystemWithTopCrossRailTypeInfo>
    {
        public SuspendedCeilingFramingSystemWithTopCrossRailMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer) : base(fieldTransformer)
        {
        }

        protected override void UpdateSystemTypeInfo(SuspendedCeilingFramingSystemWithTopCrossRailTypeInfo typeInfo, IFramingSystemMetaData metaData)
        {
            // The base call fills the shared framing fields first, and the groups below follow the
            // same order as the data transformer.
            base.UpdateSystemTypeInfo(typeInfo, metaData);

            // Frame 1 supplies the cross rail span, span type and type here, where the stud wall
            // transformers map frame 1 to stud fields.
            typeInfo.TopCrossRailSpanField = Transform(metaData.Frame1SpanField);
            typeInfo.TopCrossRailSpanTypeField = Transform(metaData.Frame1SpanTypeField);
            typeInfo.TopCrossRailTypeField = Transform(metaData.Frame1TypeField);

            typeInfo.FurringChannelTypeField = Transform(metaData.Frame2TypeField);
            typeInfo.FurringChannelSpacingField = Transform(metaData.Frame2SpacingField);
            typeInfo.FurringChannelSpanField = Transform(metaData.Frame2SpanField);
            typeInfo.FurringChannelSpanTypeField = Transform(metaData.Frame2SpanTypeField);

            typeInfo.AnchorAndClipDemandField = Transform(metaData.Anchor1DemandField);
        }
    }
}
