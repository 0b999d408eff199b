/*
 * Builds filter view models for numeric and discrete values, each wrapping a selector that pulls
 * the filtered value from an item. The discrete overloads differ in whether a match-all entry is
 * added and how it is labelled: boolean overloads add it with the default label only when asked,
 * string overloads always add it with the caller's label. Overloads taking an item generator pass
 * it to the view model constructor; the others build without one.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters.Factories
{
    public class FilterViewModelFactory : IFilterViewModelFactory
    {
        #region Fields

        /// <summary>
        /// Label given to the match-all entry by the boolean overloads when addMatchAllItem is
        /// true.
        /// </summary>
        private const string DefaultMatchAllItemDisplayValue = "Any";

        #endregion

        #region Public methods

        public DoubleFilterViewModel<T> CreateDoubleFilterViewModel<T>(Func<T, double> valueSelector)
        {
            return new DoubleFilterViewModel<T>(valueSelector);
        }

        public IntFilterViewModel<T> CreateIntFilterViewModel<T>(Func<T, int> valueSelector)
        {
            return new IntFilterViewModel<T>(valueSelector);
        }

        public DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(
            Func<T, TValue> valueSelector)
        {
            return new DiscreteFilterViewModel<T, TValue>(valueSelector);
        }

        public DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(Func<T, TValue> valueSelector,
            IContextualFilterItemGenerator<TValue> itemGenerator)
        {
            return new DiscreteFilterViewModel<T, TValue>(valueSelector, itemGenerator);
        }

        public DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(
            Func<T, TValue> valueSelector, bool addMatchAllItem)
        {
            // Delegates to the single-selector overload, so with addMatchAllItem false the result
            // is the same as calling that overload directly.
            var filterViewModel = CreateDiscreteFilterViewModel(valueSelector);

            if (addMatchAllItem)
            {
                filterViewModel.AddMatchAllItem(DefaultMatchAllItemDisplayValue);
            }

            return filterViewModel;
        }

        public DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(
            Func<T, TValue> valueSelector, bool addMatchAllItem, IContextualFilterItemGenerator<TValue> itemGenerator)
        {
            // Same flow as the boolean overload above, but the generator is passed through to the
            // constructor.
            var filterViewModel = CreateDiscreteFilterViewModel(valueSelector, itemGenerator);

            if (addMatchAllItem)
            {
                filterViewModel.AddMatchAllItem(DefaultMatchAllItemDisplayValue);
            }

            return filterViewModel;
        }

        public DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(
            Func<T, TValue> valueSelector, string matchAllItemDisplayValue)
        {
            // Unlike the boolean overloads, the match-all entry is always added here, and whatever
            // AddMatchAllItem returns is handed back to the caller.
            return CreateDiscreteFilterViewModel(valueSelector).AddMatchAllItem(matchAllItemDisplayValue);
        }

        public DiscreteFilterViewModel<T, TValue> CreateDiscreteFilterViewModel<T, TValue>(
            Func<T, TValue> valueSelector, string matchAllItemDisplayValue, IContextualFilterItemGenerator<TValue> itemGenerator)
        {
            return CreateDiscreteFilterViewModel(valueSelector, itemGenerator).AddMatchAllItem(matchAllItemDisplayValue);
        }

        #endregion
    }
}
