/*
 * Defines the discrete filter item contract as an abstract view model. Also defines a nullable int
 * item whose IsMatch compares a candidate value against the item's own value under a chosen
 * comparison type.
 */
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public abstract class DiscreteFilterItemViewModel<TValue>
        : ViewModel, IDiscreteFilterItemViewModel<TValue>
    {
        public abstract string DisplayValue { get; }
        public abstract bool IsContextual { get; }
        public abstract bool IsMatch(TValue value, FilterComparisonType comparisonType);
    }

    public class IntFilterItemViewModel : DiscreteFilterItemViewModel<int?>
    {
        public IntFilterItemViewModel(int? value, bool isContextual)
        {
            Value = value;
            IsContextual = isContextual;
        }

        public int? Value { get; }
        public override string DisplayValue => Value?.ToString() ?? "NA";
        public override bool IsContextual { get; }

        public override bool IsMatch(int? value, FilterComparisonType comparisonType)
        {
            // An item without a value matches only missing values, whatever the comparison type.
            if (!Value.HasValue)
            {
                return !value.HasValue;
            }

            switch (comparisonType)
            {
                case FilterComparisonType.Equals:
                    return value == Value;
                case FilterComparisonType.LessThan:
                    // For the less-than comparisons a missing value counts as below every item
                    // value. So with Value 5, a null value passes LessThan but fails GreaterThan
                    // and Equals.
                    return !value.HasValue || value < Value;
                case FilterComparisonType.LessThanOrEqualTo:
                    return !value.HasValue || value <= Value;
                case FilterComparisonType.GreaterThan:
                    return value > Value;
                case FilterComparisonType.GreaterThanOrEqualTo:
                    return value >= Value;
                default:
                    // Comparison types not handled above throw.
                    throw new System.ArgumentOutOfRangeException();
            }
        }
    }
}
