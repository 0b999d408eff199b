namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// A FENTEDOR framing system.
    /// </summary>
    public abstract class FentedorFramingSystem : IFentedorFramingSystem
    {
        /// <inheritdoc />
        public string Type { get; set; }

        /// <inheritdoc />
        public string SubType { get; set; }

        /// <inheritdoc />
        public string Code { get; set; }

        /// <inheritdoc />
        public string UniqueId { get; set; }

        /// <inheritdoc />
        public string Weight { get; set; }

        /// <inheritdoc />
        public string InstalledCost { get; set; }

        /// <inheritdoc />
        public string LoadWu { get; set; }

        /// <inheritdoc />
        public string LoadWs { get; set; }

        /// <inheritdoc />
        public string DesignDeflection { get; set; }
    }
}
