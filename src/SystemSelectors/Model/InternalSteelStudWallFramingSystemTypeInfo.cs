namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Field information for an internal steel stud wall framing system.
    /// </summary>
    public class InternalSteelStudWallFramingSystemTypeInfo : FentedorFramingSystemTypeInfo, IInternalSteelStudWallFramingSystemTypeInfo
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
    }
}
