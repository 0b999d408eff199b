/*
 * Adds overloads over IEnumerable<T>. Because T is declared in, a filter over a base type can also
 * serve a more derived item type.
 */
using System.Collections.Generic;

using Fentedor.Revit.SystemSelectors.Filters;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IContextualDiscreteFilterViewModel<in T> : IFilterViewModel<T>, IContextualDiscreteFilterViewModel
    {
        void AddContextualItemsFor(IEnumerable<T> objs);
        void FilterItemsFor(IEnumerable<T> objs);
    }
}
