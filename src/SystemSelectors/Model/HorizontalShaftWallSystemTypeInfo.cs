namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Field information for a horizontal shaft wall system.
    /// </summary>
    public class HorizontalShaftWallSystemTypeInfo : FentedorSystemTypeInfo, IHorizontalShaftWallSystemTypeInfo
    {
        /// <inheritdoc />
        public IFentedorSystemFieldInfo FramingCodeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FireProtectionField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FrlField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo RISFField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo AboveSideLining1Field { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo AboveSideLining2Field { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo BelowSideLiningField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CavitySizeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CavityStudSizeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CavityInsulationTypeField { get; set; }
    }
}
