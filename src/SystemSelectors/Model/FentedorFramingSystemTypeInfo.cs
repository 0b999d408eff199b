namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Field information for a framing system.
    /// </summary>
    public abstract class FentedorFramingSystemTypeInfo : IFentedorFramingSystemTypeInfo
    {
        /// <inheritdoc />
        public IFentedorSystemFieldInfo TypeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo SubTypeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CodeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo UniqueIdField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo WeightField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo InstalledCostField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo LoadWuField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo LoadWsField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo DesignDeflectionField { get; set; }
    }
}
