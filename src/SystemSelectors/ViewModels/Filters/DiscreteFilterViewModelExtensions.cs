/*
 * Extension methods that build one filter item of a given matching kind and hand it to the
 * filter's own AddItem, so items appear in the drop-down in call order. The Add methods return the
 * same filter, so calls can be chained while the list is set up. Only AddMatchAllItem can mark an
 * item as default, and it does so unless told otherwise. Because the filter's AddItem overwrites
 * its recorded default, the last item added as default is the one Reset selects. The isContextual
 * flag decides whether FilterItemsFor may hide an item and whether AddContextualItemsFor removes
 * it on reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public static class DiscreteFilterViewModelExtensions
    {
        /// <summary>
        /// The "all" item matches every value and is never contextual, so narrowing always keeps
        /// it.
        /// </summary>
        public static DiscreteFilterViewModel<T, TValue> AddMatchAllItem<T, TValue>(
            this DiscreteFilterViewModel<T, TValue> filter, string displayValue, bool isDefault = true)
        {
            var item = new MatchAllFilterItemViewModel<TValue>(displayValue);
            // Calling this twice with the default flag left on makes the second all-item the
            // default, though both stay in the list.
            filter.AddItem(item, isDefault);
            return filter;
        }

        /// <summary>
        /// Equality items are never added as default, so Reset reaches one only as the first item
        /// of a list with no default.
        /// </summary>
        public static DiscreteFilterViewModel<T, TValue> AddEqualityItem<T, TValue>(
            this DiscreteFilterViewModel<T, TValue> filter, string displayValue, bool isContextual, params TValue[] values)
        {
            var item = new EqualityFilterItemViewModel<TValue>(displayValue, isContextual, values);
            // The item joins the end of the list and the filter's enabled state is re-raised,
            // since a second real choice can enable the drop-down.
            filter.AddItem(item);
            return filter;
        }

        public static DiscreteFilterViewModel<T, TValue> AddEqualityItem<T, TValue>(
            this DiscreteFilterViewModel<T, TValue> filter, string displayValue, bool isContextual, IEqualityComparer<TValue> comparer, params  TValue[] values)
        {
            var item = new EqualityFilterItemViewModel<TValue>(displayValue, isContextual, comparer, values);
            filter.AddItem(item);
            return filter;
        }

        /// <summary>
        /// The shown text doubles as the single value to match.
        /// </summary>
        public static DiscreteFilterViewModel<T, string> AddItem<T>(
            this DiscreteFilterViewModel<T, string> filter, string value, bool isContextual)
        {
            // For example, AddItem("Supply", true) adds a contextual item shown as "Supply" that
            // matches the value "Supply".
            var item = new EqualityFilterItemViewModel<string>(value, isContextual, value);
            filter.AddItem(item);
            return filter;
        }

        public static DiscreteFilterViewModel<T, string> AddItem<T>(
            this DiscreteFilterViewModel<T, string> filter, string value, bool isContextual, IEqualityComparer<string> comparer)
        {
            // The comparer decides how the single value is matched, for instance letting case
            // differences still match.
            var item = new EqualityFilterItemViewModel<string>(value, isContextual, value, comparer);
            filter.AddItem(item);
            return filter;
        }

        public static DiscreteFilterViewModel<T, string> AddItem<T>(
            this DiscreteFilterViewModel<T, string> filter, string displayValue, bool isContextual, params string[] values)
        {
            // Unlike the two-argument overload, the shown text is not matched unless it is also
            // among the values.
            var item = new EqualityFilterItemViewModel<string>(displayValue, isContextual, values);
            filter.AddItem(item);
            return filter;
        }

        public static DiscreteFilterViewModel<T, string> AddItem<T>(
            this DiscreteFilterViewModel<T, string> filter, string displayValue, bool isContextual, IEqualityComparer<string> comparer, params string[] values)
        {
            var item = new EqualityFilterItemViewModel<string>(displayValue, isContextual, comparer, values);
            filter.AddItem(item);
            return filter;
        }

        /// <summary>
        /// A null values array is treated as empty; with matchDisplayValue the display text is put
        /// first in the list. If the result is still empty the item's constructor throws.
        /// </summary>
        public static DiscreteFilterViewModel<T, string> AddItem<T>(
            this DiscreteFilterViewModel<T, string> filter, string displayValue, bool isContextual, bool matchDisplayValue, params string[] values)
        {
            // values.ToList copies the params array, so inserting the display text never changes
            // the caller's array.
            var valuesCollection = values != null ? values.ToList() : null;
            // A null array becomes an empty list here, so the display text can still be inserted
            // below.
            if(valuesCollection == null) { valuesCollection = new List<string>();}
            var valuesList = valuesCollection;
            // For example, "Supply" with values "SA" and "SUP" gives the match list "Supply",
            // "SA", "SUP".
            if (matchDisplayValue) { valuesList.Insert(0, displayValue); }
            var item = new EqualityFilterItemViewModel<string>(displayValue, isContextual, valuesList.ToArray());
            filter.AddItem(item);
            return filter;
        }

        public static DiscreteFilterViewModel<T, string> AddItem<T>(
            this DiscreteFilterViewModel<T, string> filter, 
            string displayValue, 
            bool isContextual, 
            IEqualityComparer<string> comparer, 
            bool matchDisplayValue, 
            params string[] values)
        {
            var valuesCollection = values != null ? values.ToList() : null;
            if(valuesCollection == null) { valuesCollection = new List<string>();}
            // Same steps as the overload without a comparer; only the item construction below
            // differs by taking the comparer.
            var valuesList = valuesCollection;
            if (matchDisplayValue) { valuesList.Insert(0, displayValue); }
            var item = new EqualityFilterItemViewModel<string>(displayValue, isContextual, comparer, valuesList.ToArray());
            filter.AddItem(item);
            return filter;
        }

        /// <summary>
        /// Each value is turned into an item by the caller's transform and added in order as
        /// non-default. The transform alone decides whether the item is contextual.
        /// </summary>
        public static void AddItems<T, TValue>(
            this DiscreteFilterViewModel<T, TValue> filter, IEnumerable<TValue> values, Func<TValue, IDiscreteFilterItemViewModel<TValue>> itemTransform)
        {
            // ReSharper disable once ReturnValueOfPureMethodIsNotUsed
            values.ForEach(x => filter.AddItem(itemTransform(x)));
        }

        /// <summary>
        /// Each string becomes a contextual item matched by its own text, so it can be hidden by
        /// FilterItemsFor.
        /// </summary>
        public static void AddItems<T>(this DiscreteFilterViewModel<T, string> filter, IEnumerable<string> values)
        {
            // ReSharper disable once ReturnValueOfPureMethodIsNotUsed
            values.ForEach(x => filter.AddItem(x, true));
        }
    }
}
