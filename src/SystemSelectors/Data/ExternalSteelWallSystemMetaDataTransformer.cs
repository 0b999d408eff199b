using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;

namespace Fentedor.Revit.SystemSelectors.Data
{
    /// <summary>
    /// Transforms raw <see cref="IExternalSteelWallSystemMetaData"/> from a <see cref="IWebDataProvider"/>
    /// into a <see cref="ExternalSteelWallSystemTypeInfo"/>.
    /// </summary>
    public class ExternalSteelWallSystemMetaDataTransformer : FentedorSystemMetaDataTransformer<IExternalSteelWallSystemMetaData, ExternalSteelWallSystemTypeInfo>
    {
        /// <summary>
        /// Constructs a new <see cref="ExternalSteelWallSystemMetaDataTransformer"/>
        /// </summary>
        /// <param name="fieldTransformer">A <see cref="IFieldMetaDataTransformer"/> able to convert <see cref="IFieldMetaData"/></param>
        public ExternalSteelWallSystemMetaDataTransformer(IFieldMetaDataTransformer fieldTransformer)
            : base(fieldTransformer)
        {
        }

        /// <summary>
        /// <para>Copies data from a <see cref="IExternalSteelWallSystemMetaData"/> to a <see cref="ExternalSteelWallSystemTypeInfo"/>.</para>
        /// <para>Child classes are expected to transfer all common and class-specific data to the type info provided.</para>
        /// </summary>
        /// <param name="typeInfo">The type info in which to store the transformed data</param>
        /// <param name="metaData">The raw meta data source</param>
        protected override void UpdateSystemTypeInfo(ExternalSteelWallSystemTypeInfo typeInfo, IExternalSteelWallSystemMetaData metaData)
        {
            // The base call runs first so the common field metadata is set before the
            // wall-specific fields.
            base.UpdateSystemTypeInfo(typeInfo, metaData);
            typeInfo.FramingCodeField = Transform(metaData.FramingCodeField);
            typeInfo.FireProtectionField = Transform(metaData.FireFpField);
            typeInfo.FrlField = Transform(metaData.FireFrl1Field);
            // Side 1 and side 2 of the fire resistance field map to outside and inside, as in the
            // data transformer.
            typeInfo.OutsideFrlField = Transform(metaData.FireSide1Frl1Field);
            typeInfo.InsideFrlField = Transform(metaData.FireSide2Frl1Field);
            typeInfo.ImpactSoundResistantField = Transform(metaData.ImpactSoundResistantField);
            // Only the field metadata is transformed here, so an unparseable R-value in the system
            // data does not affect this mapping.
            typeInfo.TotalRValueField = Transform(metaData.TotalRValueSField);
            // The layer and cavity fields use the same source-to-property pairs as
            // ExternalSteelWallSystemDataTransformer, and the two must be changed together.
            typeInfo.ExternalCladdingField = Transform(metaData.Lining1Type1Field);
            typeInfo.MoistureBarrierField = Transform(metaData.Centre1Type1Field);
            typeInfo.ExternalLiningField = Transform(metaData.Centre2Type1Field);
            typeInfo.InternalLiningField = Transform(metaData.Lining2Type1Field);
            typeInfo.CladdingCavitySizeField = Transform(metaData.Cavity1SizeField);
            typeInfo.WallCavitySizeField = Transform(metaData.Cavity2SizeField);
            typeInfo.WallCavityFramingSizeField = Transform(metaData.Cavity2FramingSizeField);
            typeInfo.WallCavityInsulationTypeField = Transform(metaData.Cavity2InsulTypeField);
        }
    }
}
