/*
 * Discrete filter item holding one fire resistance level that matches object values through the
 * level type's own comparison operators, with explicit handling for missing levels.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
	public class FireResistanceLevelFilterItemViewModel : DiscreteFilterItemViewModel<FireResistanceLevel>
    {
        public FireResistanceLevelFilterItemViewModel(FireResistanceLevel frl, bool isContextual)
        {
            Frl = frl;
            IsContextual = isContextual;
        }

        public FireResistanceLevel Frl { get; }

        /// <summary>
        /// A missing level is shown as "NA".
        /// </summary>
        public override string DisplayValue => Frl?.ToString() ?? "NA";

        public override bool IsContextual { get; }

        public override bool IsMatch(FireResistanceLevel value, FilterComparisonType comparisonType)
        {
            // An item without a level matches only objects without a level, whatever the
            // comparison type.
            if (Frl == null) { return value == null; }
            switch (comparisonType)
            {
                case FilterComparisonType.Equals:
                    return value == Frl;
                case FilterComparisonType.LessThan:
                    // An object with no level counts as below any level, so it passes LessThan and
                    // LessThanOrEqualTo.
                    return value == null || value < Frl;
                case FilterComparisonType.LessThanOrEqualTo:
                    return value == null || value <= Frl;
                case FilterComparisonType.GreaterThan:
                    return value > Frl;
                case FilterComparisonType.GreaterThanOrEqualTo:
                    return value >= Frl;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
