namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Masonry wall framing system with stud information.
    /// </summary>
    public class MasonryWallFramingSystemWithStudsTypeInfo : FentedorFramingSystemTypeInfo, Fentedor.Revit.SystemSelectors.Model.IMasonryWallFramingSystemWithStudsTypeInfo, IFentedorFramingSystemTypeInfo
    {
        /// <summary>
        /// Masonry wall framing system max wall height filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo MaxWallHeightField { get; set; }
        /// <summary>
        /// Masonry wall framing system stud configuration filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo StudConfigurationField { get; set; }
        /// <summary>
        /// Masonry wall framing system stud enhancement filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo StudEnhancementField { get; set; }
        /// <summary>
        /// Masonry wall framing system stud type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo StudTypeField { get; set; }
        /// <summary>
        /// Masonry wall framing system stud spacing filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo StudSpacingField { get; set; }
        /// <summary>
        /// Masonry wall framing system head track filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo HeadTrackField { get; set; }
        /// <summary>
        /// Masonry wall framing system base track filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo BaseTrackField { get; set; }
        /// <summary>
        /// Masonry wall framing system nogging track filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo NoggingTrackField { get; set; }
    }
}
