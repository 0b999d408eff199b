/*
 * Declares a generator that turns a set of TValue values into discrete filter item view models. It
 * is contravariant in TValue.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IContextualFilterItemGenerator<in TValue>
    {
        IEnumerable<IDiscreteFilterItemViewModel<TValue>> GenerateFilterItemsFor(IEnumerable<TValue> values);
    }
}
