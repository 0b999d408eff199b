using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.SystemSelectors.Model
{
    /// <summary>
    /// Extensions for an enumerable of <see cref="IFentedorSystemLayer"/>.
    /// </summary>
    public static class LiningExtensions
    {
        /// <summary>
        /// Gets a display value for a set of linings.
        /// </summary>
        /// <param name="linings">The linings.</param>
        public static string? GetDisplayValue(this IEnumerable<IFentedorSystemLayer> linings)
        {
            // Layers are joined in the order given; an empty sequence yields an empty string,
            // which becomes null.
            return string.Join(" plus ", linings.Select(x => x.ToString())).AsNullIfEmpty();
        }
    }
}
