namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Field information for an horizontal steel stud ceiling system.
    /// </summary>
    public class HorizontalSteelStudCeilingSystemTypeInfo : FentedorSystemTypeInfo, IHorizontalSteelStudCeilingSystemTypeInfo
    {
        /// <inheritdoc />
        public IFentedorSystemFieldInfo FramingCodeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FireProtectionField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FrlFromAboveField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FrlFromBelowField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo AboveSideLiningField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo BelowSideLiningField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CavitySizeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CavityInsulationTypeField { get; set; }
    }
}
