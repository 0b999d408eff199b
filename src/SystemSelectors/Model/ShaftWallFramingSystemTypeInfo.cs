namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Shaft wall framing system with stud information.
    /// </summary>
    public class ShaftWallFramingSystemTypeInfo : FentedorFramingSystemTypeInfo, Fentedor.Revit.SystemSelectors.Model.IShaftWallFramingSystemTypeInfo, IFentedorFramingSystemTypeInfo
    {
        /// <summary>
        /// Shaft wall framing system max wall height filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo MaxWallHeightField { get; set; }
        /// <summary>
        /// Shaft wall framing system stud type filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo StudTypeField { get; set; }
        /// <summary>
        /// Shaft wall framing system stud spacing filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo StudSpacingField { get; set; }
        /// <summary>
        /// Shaft wall framing system head track filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo HeadTrackField { get; set; }
        /// <summary>
        /// Shaft wall framing system base track filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo BaseTrackField { get; set; }
        /// <summary>
        /// Shaft wall framing system end track filtering field.
        /// </summary>
        public IFentedorSystemFieldInfo EndTrackField { get; set; }
    }
}
