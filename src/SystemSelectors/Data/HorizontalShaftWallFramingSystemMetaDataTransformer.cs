using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IFramingSystemMetaData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="HorizontalShaftWallFramingSystemTypeInfo"/>.
    /// </summary>
    public class HorizontalShaftWallFramingSystemMetaDataTransformer : FentedorFramingSystemMetaDataTransformer<IFramingSystemMetaData, HorizontalShaftWallFramingSystemTypeInfo>
    {
        /// <summary>
        /// Constructs a new <see cref="HorizontalShaftWallFramingSystemMetaDataTransformer"/>
        /// </summary>
        /// <param name="fieldTransformer">A <see cref="IFieldMetaDataTransformer"/> able to convert <see cref="IFieldMetaData"/></param>
        public HorizontalShaftWallFramingSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
            : base(fieldTransformer)
        {
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IFramingSystemMetaData"/> to a <see cref="HorizontalShaftWallFramingSystemTypeInfo"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the type info provided.</para>
        /// </summary>
        /// <param name="typeInfo">The type info in which to store the transformed data</param>
        /// <param name="metaData">The raw meta data source</param>
        protected override void UpdateSystemTypeInfo(HorizontalShaftWallFramingSystemTypeInfo typeInfo, IFramingSystemMetaData metaData)
        {
            // The base call runs first so the common framing field metadata is set.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            // Frame1Span feeds MaxCeilingSpanField here, while the internal wall framing reads the
            // same field as a wall height.
            typeInfo.MaxCeilingSpanField = Transform(metaData.Frame1SpanField);
            typeInfo.StudTypeField = Transform(metaData.Frame1TypeField);
            typeInfo.StudSpacingField = Transform(metaData.Frame1SpacingField);
            // Support slots 1 and 2 map to the perimeter track and end track, matching the data
            // transformer.
            typeInfo.PerimiterTrackField = Transform(metaData.Support1Type1Field);
            typeInfo.CHStudEndTrackField = Transform(metaData.Support2Type1Field);
        }
    }
}
