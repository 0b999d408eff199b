namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Field information for an external structural wall system.
    /// </summary>
    public class ExternalStructuralWallSystemTypeInfo : FentedorSystemTypeInfo, IExternalStructuralWallSystemTypeInfo
    {
        /// <inheritdoc />
        public IFentedorSystemFieldInfo FireProtectionField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FrlField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo TotalRValueField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo ExternalCladdingField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo MoistureBarrierField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo ExternalLiningField { get; set; }
    }
}
