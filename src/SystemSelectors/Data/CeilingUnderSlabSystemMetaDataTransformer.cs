using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="ICeilingUnderSlabSystemMetaData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="CeilingUnderSlabSystemTypeInfo"/>.
    /// </summary>
    public class CeilingUnderSlabSystemMetaDataTransformer : FentedorSystemMetaDataTransformer<ICeilingUnderSlabSystemMetaData, CeilingUnderSlabSystemTypeInfo>
    {
        /// <summary>
        /// Constructs a new <see cref="CeilingUnderSlabSystemMetaDataTransformer"/>
        /// </summary>
        /// <param name="fieldTransformer">A <see cref="IFieldMetaDataTransformer"/> able to convert <see cref="IFieldMetaData"/></param>
        public CeilingUnderSlabSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
            : base(fieldTransformer)
        {
        }

        /// <summary>
        /// <para>Copies data from a <see cref="ICeilingUnderSlabSystemMetaData"/> to a <see cref="CeilingUnderSlabSystemTypeInfo"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the type info provided.</para>
        /// </summary>
        /// <param name="typeInfo">The type info in which to store the transformed data</param>
        /// <param name="metaData">The raw meta data source</param>
        protected override void UpdateSystemTypeInfo(CeilingUnderSlabSystemTypeInfo typeInfo, ICeilingUnderSlabSystemMetaData metaData)
        {
            // The base call runs first so the common field metadata is in place before the
            // slab-specific fields.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.FramingCodeField = Transform(metaData.FramingCodeField);
            typeInfo.FireProtectionField = Transform(metaData.FireFpField);
            typeInfo.FrlField = Transform(metaData.FireFrl1Field);
            typeInfo.RISFField = Transform(metaData.FireRISFField);
            typeInfo.ImpactLnwField = Transform(metaData.ImpactLnwField);
            // The floor covering and flooring field metadata come from the lining and centre
            // slots, matching the data transformer's mapping.
            typeInfo.FloorCoveringField = Transform(metaData.Lining1Type1Field);
            typeInfo.FlooringField = Transform(metaData.Centre1Type1Field);
            // The two ceiling lining fields get separate metadata even though the system data
            // merges them into one list.
            typeInfo.CeilingLining1Field = Transform(metaData.Lining2Type1Field);
            typeInfo.CeilingLining2Field = Transform(metaData.Lining2Type2Field);
            typeInfo.CeilingCavityMinDepthField = Transform(metaData.Cavity2SizeField);
            // The mappings here must stay in step with CeilingUnderSlabSystemDataTransformer, or a
            // property will show another field's metadata.
            typeInfo.CeilingCavityInsulationTypeField = Transform(metaData.Cavity2InsulTypeField);
        }
    }
}
