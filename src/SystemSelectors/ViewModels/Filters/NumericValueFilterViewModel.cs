/*
 * Filter for struct values driven by free text: Value holds what the user typed, and FilterValue
 * holds the last successfully parsed number, which is what Passes compares against. Subclasses
 * supply the parsing and the comparison.
 */
using System;
using System.Diagnostics;
using Fentedor.Revit.SystemSelectors.Filters;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public abstract class NumericValueFilterViewModel<T, TValue> 
        : ValueFilterViewModel<T, TValue>, INumericValueFilterViewModel<T, TValue> 
        where TValue : struct
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string value;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private TValue? filterValue;

        protected abstract bool PassesComparison(TValue value, TValue filterValue);
        protected abstract bool TryParse(string value, out TValue filterValue);

        protected NumericValueFilterViewModel(Func<T, TValue> valueSelector)
            : base(valueSelector)
        {
        }
        protected override bool Passes(TValue value)
        {
            // Without a parsed filter value, every object passes.
            return FilterValue.HasValue ? PassesComparison(value, FilterValue.Value) : true;
        }

        public string Value
        {
            get { return value; }
            set
            {
                if (Equals(value, this.value)) { return;}
                this.value = value;
                OnPropertyChanged(nameof(Value));
                // Blank text removes both the filter and any error.
                if(value.IsNullOrWhiteSpace())
                {
                    RemoveError(nameof(Value));
                    FilterValue = null;
                }
                else
                {
                    TValue filterValue;
                    if (TryParse(value, out filterValue))
                    {
                        RemoveError(nameof(Value));
                        FilterValue = filterValue;
                    }
                    else
                    {
                        // The previous FilterValue stays in force, e.g. typing "12" then "12x"
                        // keeps filtering by 12 while the error is shown.
                        SetError($"{nameof(Value)}", $"{nameof(Value)} must be a number");
                    }
                }
            }
        }

        public TValue? FilterValue
        {
            get { return filterValue; }
            private set
            {
                // FilterChanged is raised only when the parsed number actually changes, so
                // changing "5" to "05" does not trigger a second refilter.
                if (Equals(value, filterValue)) { return; }
                filterValue = value;
                OnPropertyChanged(nameof(FilterValue));
                OnFilterChanged();

            }
        }

        public void Reset()
        {
            // Goes through the Value setter, so the error and the filter value follow the same
            // path as typed input.
            Value = null;
        }
    }
}
