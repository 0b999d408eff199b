/*
 * Describes the fields of a suspended ceiling framing system, mapping the frame 2 type, spacing,
 * span and span type and the Anchor1 demand after the shared framing fields.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public class SuspendedCeilingFramingSystemMetaDataTransformer : FentedorFramingSystemMetaDataTransformer<IFramingSystemMetaData, SuspendedCeilingFramingSystemTypeInfo>
    {
        public SuspendedCeilingFramingSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer) : base(fieldTransformer)
        {
        }

        protected override void UpdateSystemTypeInfo(SuspendedCeilingFramingSystemTypeInfo typeInfo, IFramingSystemMetaData metaData)
        {
            // The base call fills the shared fields first. Each remaining field uses the same
            // source as SuspendedCeilingFramingSystemDataTransformer, so value and description
            // names line up.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.FurringChannelTypeField = Transform(metaData.Frame2TypeField);
            typeInfo.FurringChannelSpacingField = Transform(metaData.Frame2SpacingField);
            typeInfo.FurringChannelSpanField = Transform(metaData.Frame2SpanField);
            typeInfo.FurringChannelSpanTypeField = Transform(metaData.Frame2SpanTypeField);
            typeInfo.AnchorAndClipDemandField = Transform(metaData.Anchor1DemandField);
        }
    }
}
