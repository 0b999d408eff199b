using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IFramingSystemMetaData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="HorizontalSteelStudCeilingFramingSystemTypeInfo"/>.
    /// </summary>
    public class HorizontalSteelStudCeilingFramingSystemMetaDataTransformer : FentedorFramingSystemMetaDataTransformer<IFramingSystemMetaData, HorizontalSteelStudCeilingFramingSystemTypeInfo>
    {
        /// <summary>
        /// Constructs a new <see cref="HorizontalSteelStudCeilingFramingSystemMetaDataTransformer"/>
        /// </summary>
        /// <param name="fieldTransformer">A <see cref="IFieldMetaDataTransformer"/> able to convert <see cref="IFieldMetaData"/></param>
        public HorizontalSteelStudCeilingFramingSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
            : base(fieldTransformer)
        {
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IFramingSystemMetaData"/> to a <see cref="HorizontalSteelStudCeilingFramingSystemTypeInfo"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the type info provided.</para>
        /// </summary>
        /// <param name="typeInfo">The type info in which to store the transformed data</param>
        /// <param name="metaData">The raw meta data source</param>
        protected override void UpdateSystemTypeInfo(HorizontalSteelStudCeilingFramingSystemTypeInfo typeInfo, IFramingSystemMetaData metaData)
        {
            // The base call runs first so the common framing field metadata is set.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            // Frame1Span maps to the maximum ceiling span field, in line with the data
            // transformer.
            typeInfo.MaxCeilingSpanField = Transform(metaData.Frame1SpanField);
            typeInfo.StudEnhancementField = Transform(metaData.Frame1EnhanceField);
            typeInfo.StudTypeField = Transform(metaData.Frame1TypeField);
            typeInfo.StudSpacingField = Transform(metaData.Frame1SpacingField);
            typeInfo.StudPerimiterConnectionField = Transform(metaData.Frame1ConnectionField);
            // The support slots map to the perimeter and nogging track fields, and this must
            // change together with the data transformer.
            typeInfo.PerimiterTrackField = Transform(metaData.Support1Type1Field);
            typeInfo.NoggingTrackField = Transform(metaData.Support2Type1Field);
        }
    }
}
