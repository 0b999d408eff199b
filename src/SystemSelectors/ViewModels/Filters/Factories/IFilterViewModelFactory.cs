/*
 * Declares a generic factory for filter view models over items of type T. It builds numeric
 * filters over double or int values, and discrete filters whose TValue is read from each item by a
 * selector. The six CreateDiscreteFilterViewModel overloads offer three forms: no extra option, a
 * bool match-all flag, or a match-all display string. Each form comes with and without an
 * IContextualFilterItemGenerator.
 */
using System;

using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters.Factories
{
    public interface IFilterViewModelFactory
    {
        DoubleFilterViewModel<T> CreateDoubleFilterViewModel<T>(Func<T, double> valueSelector);
        IntFilterViewModel<T> CreateIntFilterViewModel<T>(Func<T, int> valueSelector);

        DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(Func<T, TValue> valueSelector);
        DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(Func<T, TValue> valueSelector, IContextualFilterItemGenerator<TValue> itemGenerator);
        DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(Func<T, TValue> valueSelector, bool addMatchAllItem);
        DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(Func<T, TValue> valueSelector, bool addMatchAllItem, IContextualFilterItemGenerator<TValue> itemGenerator);
        /// <summary>
        /// Passing a string instead of the bool sets the match-all item's display text.
        /// </summary>
        DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(Func<T, TValue> valueSelector, string matchAllItemDisplayValue);
        DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(Func<T, TValue> valueSelector, string matchAllItemDisplayValue, IContextualFilterItemGenerator<TValue> itemGenerator);
    }
}
