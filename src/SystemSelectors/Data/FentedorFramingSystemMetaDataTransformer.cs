/*
 * Builds the field descriptions shared by framing system type infos. Each metadata field of an
 * IFramingSystemMetaData goes through the injected field transformer and lands in the matching
 * Field property.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    public abstract class FentedorFramingSystemMetaDataTransformer<TMetaData, TSystemTypeInfo> : FentedorMetaDataTransformer<TMetaData, TSystemTypeInfo> where TMetaData : IFramingSystemMetaData where TSystemTypeInfo : FentedorFramingSystemTypeInfo, new()
    {
        protected FentedorFramingSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer) : base(fieldTransformer)
        {
        }

        /// <summary>
        /// Derived transformers call this first and then add their own fields. The source-to-target
        /// pairing here (TitleField to SubTypeField, FramingIdField to UniqueIdField) is the same
        /// one FentedorFramingSystemDataTransformer uses for values, so each value and its
        /// description share a name.
        /// </summary>
        protected override void UpdateSystemTypeInfo(TSystemTypeInfo typeInfo, TMetaData metaData)
        {
            typeInfo.TypeField = Transform(metaData.SystemTypeField);
            typeInfo.SubTypeField = Transform(metaData.TitleField);
            typeInfo.CodeField = Transform(metaData.FramingCodeField);
            typeInfo.UniqueIdField = Transform(metaData.FramingIdField);
            typeInfo.WeightField = Transform(metaData.FrameWeightField);
            typeInfo.InstalledCostField = Transform(metaData.FrameInstalledCostField);
            typeInfo.LoadWuField = Transform(metaData.LoadWuField);
            typeInfo.LoadWsField = Transform(metaData.LoadWsField);
            typeInfo.DesignDeflectionField = Transform(metaData.DesignDeflectionField);
        }
    }
}
