namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Field information for a ceiling under slab system.
    /// </summary>
    public class CeilingUnderSlabSystemTypeInfo : FentedorSystemTypeInfo, ICeilingUnderSlabSystemTypeInfo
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
        public IFentedorSystemFieldInfo ImpactLnwField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FloorCoveringField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FlooringField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CeilingLining1Field { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CeilingLining2Field { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CeilingCavityMinDepthField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CeilingCavityInsulationTypeField { get; set; }
    }
}
