/*
 * Numeric filter for double values: the parsed text is compared with each object's value using the
 * current comparison type.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public class DoubleFilterViewModel<T> : NumericValueFilterViewModel<T, double>
    {
        public DoubleFilterViewModel(Func<T, double> valueSelector) : base(valueSelector)
        {
        }

        protected override bool PassesComparison(double value, double filterValue)
        {
            // The object's value sits on the left, e.g. LessThan with filter 3 passes 2.5 and
            // rejects 3.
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
                    // Any comparison type outside the five listed throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected override bool TryParse(string value, out double filterValue)
        {
            // double.TryParse without a format provider reads the text with the current culture's
            // number format.
            return double.TryParse(value, out filterValue);
        }
    }
}
