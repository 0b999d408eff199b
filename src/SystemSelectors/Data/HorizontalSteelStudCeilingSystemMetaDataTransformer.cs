using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IHorizontalSteelStudCeilingSystemMetaData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="HorizontalSteelStudCeilingSystemTypeInfo"/>.
    /// </summary>
    public class HorizontalSteelStudCeilingSystemMetaDataTransformer : FentedorSystemMetaDataTransformer<IHorizontalSteelStudCeilingSystemMetaData, HorizontalSteelStudCeilingSystemTypeInfo>
    {
        /// <summary>
        /// Constructs a new <see cref="HorizontalSteelStudCeilingSystemMetaDataTransformer"/>
        /// </summary>
        /// <param name="fieldTransformer">A <see cref="IFieldMetaDataTransformer"/> able to convert <see cref="IFieldMetaData"/></param>
        public HorizontalSteelStudCeilingSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
            : base(fieldTransformer)
        {
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IHorizontalSteelStudCeilingSystemMetaData"/> to a <see cref="HorizontalSteelStudCeilingSystemTypeInfo"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the type info provided.</para>
        /// </summary>
        /// <param name="typeInfo">The type info in which to store the transformed data</param>
        /// <param name="metaData">The raw meta data source</param>
        protected override void UpdateSystemTypeInfo(HorizontalSteelStudCeilingSystemTypeInfo typeInfo, IHorizontalSteelStudCeilingSystemMetaData metaData)
        {
            // The base call runs first so the common field metadata is set.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.FramingCodeField = Transform(metaData.FramingCodeField);
            typeInfo.FireProtectionField = Transform(metaData.FireFpField);
            // FireFrl1 and FireFrl2 map to the above and below fire rating fields, as in the data
            // transformer.
            typeInfo.FrlFromAboveField = Transform(metaData.FireFrl1Field);
            typeInfo.FrlFromBelowField = Transform(metaData.FireFrl2Field);
            // The lining and cavity metadata follow the same slots as
            // HorizontalSteelStudCeilingSystemDataTransformer and must be changed together with
            // it.
            typeInfo.AboveSideLiningField = Transform(metaData.Lining1Type1Field);
            typeInfo.BelowSideLiningField = Transform(metaData.Lining2Type1Field);
            typeInfo.CavitySizeField = Transform(metaData.Cavity1SizeField);
            typeInfo.CavityInsulationTypeField = Transform(metaData.Cavity1InsulTypeField);
        }
    }
}
