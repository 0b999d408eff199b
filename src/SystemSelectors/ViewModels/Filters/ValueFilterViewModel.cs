/*
 * Base for filters that test one value extracted from each object: the selector passed at
 * construction pulls the value, and subclasses decide whether it passes under the current
 * comparison type.
 */
using System;
using System.Diagnostics;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public abstract class ValueFilterViewModel<T, TValue> : FilterViewModel<T>, IValueFilterViewModel<T, TValue>
    {
        private readonly Func<T, TValue> valueSelector;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FilterComparisonType comparisonType;

        protected abstract bool Passes(TValue value);

        protected ValueFilterViewModel(Func<T, TValue> valueSelector)
        {
            // The selector is required; null throws immediately.
            this.valueSelector = valueSelector ?? throw new ArgumentNullException(nameof(valueSelector));
        }

        public override bool Passes(T obj)
        {
            return Passes(GetValue(obj));
        }
        
        /// <summary>
        /// Public so that discrete filters can read object values when generating and narrowing
        /// their items.
        /// </summary>
        public TValue GetValue(T obj)
        {
            return valueSelector(obj);
        }

        public FilterComparisonType ComparisonType
        {
            get { return comparisonType; }
            set
            {
                if (value == comparisonType) { return; }
                comparisonType = value;
                OnPropertyChanged(nameof(ComparisonType));
                // Changing the comparison type re-runs filtering, since the same filter value can
                // now pass different objects.
                OnFilterChanged();
            }
        }

        public override void UpdateFrom(IFentedorSystemFieldInfo fieldInfo)
        {
            base.UpdateFrom(fieldInfo);
            // The comparison type is taken from the field info on every update, replacing any
            // earlier choice.
            ComparisonType = fieldInfo.FilterComparisonType.ValueOrDefault();
        }
    }
}
