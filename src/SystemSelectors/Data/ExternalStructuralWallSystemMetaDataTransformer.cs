using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IExternalStructuralWallSystemMetaData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="ExternalStructuralWallSystemTypeInfo"/>.
    /// </summary>
    public class ExternalStructuralWallSystemMetaDataTransformer : FentedorSystemMetaDataTransformer<IExternalStructuralWallSystemMetaData, ExternalStructuralWallSystemTypeInfo>
    {
        /// <summary>
        /// Constructs a new <see cref="ExternalStructuralWallSystemMetaDataTransformer"/>
        /// </summary>
        /// <param name="fieldTransformer">A <see cref="IFieldMetaDataTransformer"/> able to convert <see cref="IFieldMetaData"/></param>
        public ExternalStructuralWallSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
            : base(fieldTransformer)
        {
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IExternalStructuralWallSystemMetaData"/> to a <see cref="ExternalStructuralWallSystemTypeInfo"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the type info provided.</para>
        /// </summary>
        /// <param name="typeInfo">The type info in which to store the transformed data</param>
        /// <param name="metaData">The raw meta data source</param>
        protected override void UpdateSystemTypeInfo(ExternalStructuralWallSystemTypeInfo typeInfo, IExternalStructuralWallSystemMetaData metaData)
        {
            // The base call runs first so the common field metadata is in place.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            // Only the fields the structural wall data transformer fills are mapped here, with no
            // framing code, cavity or internal lining metadata.
            typeInfo.FireProtectionField = Transform(metaData.FireFpField);
            typeInfo.FrlField = Transform(metaData.FireFrl1Field);
            typeInfo.TotalRValueField = Transform(metaData.TotalRValueSField);
            // The lining and centre slots map to cladding, moisture barrier and external lining,
            // in step with the data transformer.
            typeInfo.ExternalCladdingField = Transform(metaData.Lining1Type1Field);
            typeInfo.MoistureBarrierField = Transform(metaData.Centre1Type1Field);
            typeInfo.ExternalLiningField = Transform(metaData.Centre2Type1Field);
        }
    }
}
