namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Field information for a horizontal shaft wall framing system.
    /// </summary>
    public class HorizontalShaftWallFramingSystemTypeInfo : FentedorFramingSystemTypeInfo, IHorizontalShaftWallFramingSystemTypeInfo
    {
        /// <inheritdoc />
        public IFentedorSystemFieldInfo MaxCeilingSpanField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo StudTypeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo StudSpacingField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo PerimiterTrackField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CHStudEndTrackField { get; set; }
    }
}
