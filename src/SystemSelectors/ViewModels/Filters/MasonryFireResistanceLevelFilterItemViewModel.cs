/*
 * Discrete filter item for one masonry fire resistance level; each object's level is compared
 * against it with the selected comparison, and null levels on either side get special treatment.
 */
using System;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
	public class MasonryFireResistanceLevelFilterItemViewModel : DiscreteFilterItemViewModel<MasonryFireResistanceLevel>
    {
        public MasonryFireResistanceLevelFilterItemViewModel(MasonryFireResistanceLevel frl, bool isContextual)
        {
            Frl = frl;
            IsContextual = isContextual;
        }

        public MasonryFireResistanceLevel Frl { get; }

        /// <summary>
        /// Shows "NA" for an item built with a null level.
        /// </summary>
        public override string DisplayValue => Frl?.ToString() ?? "NA";

        public override bool IsContextual { get; }

        public override bool IsMatch(MasonryFireResistanceLevel value, FilterComparisonType comparisonType)
        {
            // A null item level turns every comparison into a test for a null object level.
            if (Frl == null) { return value == null; }
            switch (comparisonType)
            {
                case FilterComparisonType.Equals:
                    return value == Frl;
                case FilterComparisonType.LessThan:
                    // Null object levels count as lower than the item's level for both "below"
                    // comparisons; the remaining cases rely on the type's operators.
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
