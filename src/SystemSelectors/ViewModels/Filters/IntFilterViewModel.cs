/*
 * Numeric filter for int values, comparing each object's value against the whole number parsed
 * from the text with the selected comparison type.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public class IntFilterViewModel<T> : NumericValueFilterViewModel<T, int>
    {
        public IntFilterViewModel(Func<T, int> valueSelector) : base(valueSelector)
        {
        }

        protected override bool PassesComparison(int value, int filterValue)
        {
            // E.g. GreaterThanOrEqualTo with filter 5 passes 5 and 6 but not 4; unknown types
            // throw.
            switch (ComparisonType)
            {
                case FilterComparisonType.Equals:
                    return value == filterValue;
                case FilterComparisonType.LessThan:
                    return value < filterValue;
                case FilterComparisonType.LessThanOrEqualTo:
                    return value <= filterValue;
                case FilterComparisonType.GreaterThan:
                    return value > filterValue;
                case FilterComparisonType.GreaterThanOrEqualTo:
                    return value >= filterValue;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected override bool TryParse(string value, out int filterValue)
        {
            // Text such as "2.5" fails to parse, so the base class reports an error on Value and
            // keeps the previous filter value.
            return int.TryParse(value, out filterValue);
        }
    }
}
