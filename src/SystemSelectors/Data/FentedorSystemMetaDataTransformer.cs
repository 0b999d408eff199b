/*
 * Base for metadata transformers that converts each shared source field description into the
 * matching field on the type-info model, using the inherited Transform.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Fills the field descriptions every system type shares, matching the source fields
    /// FentedorSystemDataTransformer reads.
    /// </summary>
    public abstract class FentedorSystemMetaDataTransformer<TMetaData, TSystemTypeInfo> : FentedorMetaDataTransformer<TMetaData, TSystemTypeInfo>
        where TMetaData : ISystemMetaData 
        where TSystemTypeInfo : FentedorSystemTypeInfo, new()
    {
        /// <summary>
        /// The field transformer is only handed on to the base; this class holds no state of its
        /// own.
        /// </summary>
        protected FentedorSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer) : base(fieldTransformer)
        {
        }

        /// <summary>
        /// Each source field maps to the model field that holds the same value in the data
        /// transformer, for example TitleField to SubTypeField and AirborneRwField to RwField, so
        /// each description lines up with the value it describes.
        /// </summary>
        protected override void UpdateSystemTypeInfo(TSystemTypeInfo typeInfo, TMetaData metaData)
        {
            typeInfo.TypeField = Transform(metaData.SystemTypeField);
            typeInfo.SubTypeField = Transform(metaData.TitleField);
            typeInfo.CodeField = Transform(metaData.SystemCodeField);
            typeInfo.ThicknessField = Transform(metaData.SystemThicknessField);
            typeInfo.WeightField = Transform(metaData.SystemWeightField);
            typeInfo.InstalledCostField = Transform(metaData.SystemInstalledCostField);
            typeInfo.UniqueIdField = Transform(metaData.SystemIdField);
            typeInfo.CompositionIdField = Transform(metaData.CompositionIdField);
            typeInfo.RwField = Transform(metaData.AirborneRwField);
            typeInfo.RwCtrField = Transform(metaData.AirborneRwCtrField);
        }
    }
}
