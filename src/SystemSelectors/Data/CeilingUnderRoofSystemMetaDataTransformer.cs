using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="ICeilingUnderRoofSystemMetaData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="CeilingUnderRoofSystemTypeInfo"/>.
    /// </summary>
    public class CeilingUnderRoofSystemMetaDataTransformer : FentedorSystemMetaDataTransformer<ICeilingUnderRoofSystemMetaData, CeilingUnderRoofSystemTypeInfo>
    {
        /// <summary>
        /// Constructs a new <see cref="CeilingUnderRoofSystemMetaDataTransformer"/>
        /// </summary>
        /// <param name="fieldTransformer">A <see cref="IFieldMetaDataTransformer"/> able to convert <see cref="IFieldMetaData"/></param>
        public CeilingUnderRoofSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
            : base(fieldTransformer)
        {
        }

        /// <summary>
        /// <para>Copies data from a <see cref="ICeilingUnderRoofSystemMetaData"/> to a <see cref="CeilingUnderRoofSystemTypeInfo"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the type info provided.</para>
        /// </summary>
        /// <param name="typeInfo">The type info in which to store the transformed data</param>
        /// <param name="metaData">The raw meta data source</param>
        protected override void UpdateSystemTypeInfo(CeilingUnderRoofSystemTypeInfo typeInfo, ICeilingUnderRoofSystemMetaData metaData)
        {
            // The base call runs first so the common field metadata is set before the
            // ceiling-specific fields.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.FramingCodeField = Transform(metaData.FramingCodeField);
            typeInfo.FireProtectionField = Transform(metaData.FireFpField);
            typeInfo.FrlField = Transform(metaData.FireFrl1Field);
            typeInfo.RISFField = Transform(metaData.FireRISFField);
            typeInfo.RoofLiningField = Transform(metaData.Lining1Type1Field);
            typeInfo.RoofSarkingField = Transform(metaData.Lining1Type2Field);
            // The two ceiling lining fields are mapped one to one here, while the data transformer
            // merges them into a single CeilingLinings list; each source field keeps its own
            // metadata entry.
            typeInfo.CeilingLining1Field = Transform(metaData.Lining2Type1Field);
            typeInfo.CeilingLining2Field = Transform(metaData.Lining2Type2Field);
            typeInfo.CeilingCavityMinDepthField = Transform(metaData.Cavity2SizeField);
            // Each target property is fed from the source field of the same position that the data
            // transformer reads, so a change to one mapping has to be made in both classes.
            typeInfo.CeilingCavityInsulationTypeField = Transform(metaData.Cavity2InsulTypeField);
        }
    }
}
