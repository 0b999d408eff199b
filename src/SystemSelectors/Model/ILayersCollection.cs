/*
 * A read-only list of layer strings with one combined display string.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ILayersCollection : IReadOnlyList<string>
    {
        string DisplayValue { get; }
    }
}
