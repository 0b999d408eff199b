/*
 * Filter item that accepts every value under any comparison type and is never contextual, so
 * FilterItemsFor keeps it visible; a null display text becomes "NA".
 */
using System.Diagnostics;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    [DebuggerDisplay(@"{DisplayValue}")]
    public class MatchAllFilterItemViewModel<TValue> : DiscreteFilterItemViewModel<TValue>
    {
        public MatchAllFilterItemViewModel(string displayValue)
        {
            DisplayValue = displayValue ?? "NA";
        }

        public override string DisplayValue { get; }

        public override bool IsContextual => false;

        public override bool IsMatch(TValue value, FilterComparisonType comparisonType)
        {
            return true;
        }
    }
}
