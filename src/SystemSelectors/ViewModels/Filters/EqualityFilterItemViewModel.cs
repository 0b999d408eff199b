/*
 * Discrete filter item that matches a value when it equals any one of a fixed set of values under
 * an equality comparer, using the default comparer unless one is supplied. Every constructor
 * funnels into the last one, which checks its arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public class EqualityFilterItemViewModel<TValue> : DiscreteFilterItemViewModel<TValue>
    {
        private readonly IEqualityComparer<TValue> comparer;
        private readonly TValue[] values;

        public EqualityFilterItemViewModel(string displayValue, bool isContextual, TValue value)
            : this(displayValue, isContextual, value, EqualityComparer<TValue>.Default)
        {
        }

        /// <summary>
        /// A single value becomes a one-element values array for the last constructor.
        /// </summary>
        public EqualityFilterItemViewModel(string displayValue, bool isContextual, TValue value, IEqualityComparer<TValue> comparer) 
            : this(displayValue, isContextual, comparer, value)
        {
        }

        public EqualityFilterItemViewModel(string displayValue, bool isContextual, params TValue[] values)
            : this(displayValue, isContextual, EqualityComparer<TValue>.Default, values)
        {
        }

        public EqualityFilterItemViewModel(string displayValue, bool isContextual, IEqualityComparer<TValue> comparer, params TValue[] values)
        {
            // A null display text is shown as "NA".
            DisplayValue = displayValue ?? "NA";
            IsContextual = isContextual;
            this.comparer = comparer ?? throw new ArgumentNullException(nameof(comparer));
            this.values = values ?? throw new ArgumentNullException(nameof(values));
            // An empty set could never match, so it is rejected.
            if (values.Length == 0)
            {
                throw new ArgumentException("Value cannot be an empty collection.", nameof(values));
            }
        }

        public override string DisplayValue { get; }
        public override bool IsContextual { get; }

        public override bool IsMatch(TValue value, FilterComparisonType comparisonType)
        {
            // Only equality is meaningful for this item and any other comparison type throws, so a
            // discrete filter using these items has to keep ComparisonType at Equals.
            if (comparisonType != FilterComparisonType.Equals)
                throw new ArgumentOutOfRangeException(nameof(comparisonType), comparisonType, "The specified FilterComparisonType is not valid for this method");
            // E.g. values {1, 2} match 2 and reject 3.
            return values.Contains(value, comparer);
        }
    }
}
