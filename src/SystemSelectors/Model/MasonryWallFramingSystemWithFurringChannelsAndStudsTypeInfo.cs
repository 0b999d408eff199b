namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Field information for a masonry wall framing system with furring channels and steel studs.
    /// </summary>
    public class MasonryWallFramingSystemWithFurringChannelsAndStudsTypeInfo : FentedorFramingSystemTypeInfo, IMasonryWallFramingSystemWithFurringChannelsAndStudsTypeInfo
    {
        /// <inheritdoc />
        public IFentedorSystemFieldInfo MaxWallHeightField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo StudConfigurationField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo StudEnhancementField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo StudTypeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo StudSpacingField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo HeadTrackField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo BaseTrackField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo NoggingTrackField { get; set; }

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
