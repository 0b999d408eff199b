namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Field information for an external steel wall system.
    /// </summary>
    public class ExternalSteelWallSystemTypeInfo : FentedorSystemTypeInfo, IExternalSteelWallSystemTypeInfo
    {
        /// <inheritdoc />
        public IFentedorSystemFieldInfo FramingCodeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FireProtectionField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo FrlField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo OutsideFrlField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo InsideFrlField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo ImpactSoundResistantField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo TotalRValueField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo ExternalCladdingField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo MoistureBarrierField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo ExternalLiningField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo InternalLiningField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo CladdingCavitySizeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo WallCavitySizeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo WallCavityFramingSizeField { get; set; }

        /// <inheritdoc />
        public IFentedorSystemFieldInfo WallCavityInsulationTypeField { get; set; }
    }
}
