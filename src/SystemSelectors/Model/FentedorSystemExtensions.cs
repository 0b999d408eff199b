namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Extensions for <see cref="IFentedorSystem"/>
    /// </summary>
    public static class FentedorSystemExtensions
    {
        /// <summary>
        /// Get the framing code, if it exists.
        /// </summary>
        /// <param name="system">The system.</param>
        /// <returns>The framing code, or null.</returns>
        public static string? GetFramingCode(this IFentedorSystem system)
        {
            // Only systems implementing IHasFramingCode have a framing code; every other system
            // gives null.
            return system is IHasFramingCode sys ? sys.FramingCode : null;
        }
    }
}
