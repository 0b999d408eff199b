namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Field information for an horizontal steel stud ceiling framing system.
    /// </summary>
    public class HorizontalSteelStudCeilingFramingSystemTypeInfo : FentedorFramingSystemTypeInfo, IHorizontalSteelStudCeilingFramingSystemTypeInfo
    {
        /// <inheritdoc />
        public IFentedorSystemFieldInfo MaxCeilingSpanField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo StudEnhancementField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo StudTypeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo StudSpacingField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo StudPerimiterConnectionField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo PerimiterTrackField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo NoggingTrackField { get; set; }
    }
}
