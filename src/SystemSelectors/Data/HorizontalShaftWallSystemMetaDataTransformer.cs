using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IHorizontalShaftWallSystemMetaData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="HorizontalShaftWallSystemTypeInfo"/>.
    /// </summary>
    public class HorizontalShaftWallSystemMetaDataTransformer : FentedorSystemMetaDataTransformer<IHorizontalShaftWallSystemMetaData, HorizontalShaftWallSystemTypeInfo>
    {
        /// <summary>
        /// Constructs a new <see cref="HorizontalShaftWallSystemMetaDataTransformer"/>
        /// </summary>
        /// <param name="fieldTransformer">A <see cref="IFieldMetaDataTransformer"/> able to convert <see cref="IFieldMetaData"/></param>
        public HorizontalShaftWallSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
            : base(fieldTransformer)
        {
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IHorizontalShaftWallSystemMetaData"/> to a <see cref="HorizontalShaftWallSystemTypeInfo"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the type info provided.</para>
        /// </summary>
        /// <param name="typeInfo">The type info in which to store the transformed data</param>
        /// <param name="metaData">The raw meta data source</param>
        protected override void UpdateSystemTypeInfo(HorizontalShaftWallSystemTypeInfo typeInfo, IHorizontalShaftWallSystemMetaData metaData)
        {
            // The base call runs first so the common field metadata is set.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.FramingCodeField = Transform(metaData.FramingCodeField);
            typeInfo.FireProtectionField = Transform(metaData.FireFpField);
            typeInfo.FrlField = Transform(metaData.FireFrl1Field);
            typeInfo.RISFField = Transform(metaData.FireRISFField);
            // The two above-side lining fields keep separate metadata, although the data
            // transformer merges them into one list.
            typeInfo.AboveSideLining1Field = Transform(metaData.Lining1Type1Field);
            typeInfo.AboveSideLining2Field = Transform(metaData.Lining1Type2Field);
            typeInfo.BelowSideLiningField = Transform(metaData.Lining2Type1Field);
            // The cavity metadata comes from cavity 1, in step with
            // HorizontalShaftWallSystemDataTransformer.
            typeInfo.CavitySizeField = Transform(metaData.Cavity1SizeField);
            typeInfo.CavityStudSizeField = Transform(metaData.Cavity1FramingSizeField);
            typeInfo.CavityInsulationTypeField = Transform(metaData.Cavity1InsulTypeField);
        }
    }
}
