namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Field information for a masonry wall framing system with furring channels.
    /// </summary>
    public class MasonryWallFramingSystemWithFurringChannelsTypeInfo : FentedorFramingSystemTypeInfo, IMasonryWallFramingSystemWithFurringChannelsTypeInfo
    {
        /// <inheritdoc />
        public IFentedorSystemFieldInfo FurringChannelTypeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FurringChannelSpacingField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FurringChannelMaxSpanField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FurringChannelAnchorAndClipDemandField { get; set; }
    }
}
