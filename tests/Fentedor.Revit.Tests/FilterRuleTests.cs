/*
 * Checks the matching rules behind the selectors' filters. It covers how a fire resistance level
 * item compares a value against its own level, how a match-all item accepts anything, and how the
 * level items are ordered. It also checks how a numeric filter compares once it has a value.
 */
using System;
using System.Linq;
using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;
using Xunit;

namespace Fentedor.Revit.Tests
{
    /// <summary>
    /// The matching rules the selectors' filters rest on. The drop-down filters themselves need
    /// PresentationFramework, which Mono lacks; their items and the numeric filters do not.
    /// </summary>
    public class FilterRuleTests
    {
        [Fact]
        public void FireResistanceLevelItemsCompareByTheFieldsComparisonAndMatchAllMatchesAnything()
        {
            var item = new FireResistanceLevelFilterItemViewModel(new FireResistanceLevel(0, 60, 60), true);
            var lower = new FireResistanceLevel(0, 30, 30);
            var higher = new FireResistanceLevel(0, 90, 90);

            Assert.True(item.IsMatch(new FireResistanceLevel(0, 60, 60), FilterComparisonType.Equals));
            Assert.False(item.IsMatch(higher, FilterComparisonType.Equals));
            // The value is compared against the item's level, so 30/30 counts as at or below the
            // item's 60/60.
            Assert.True(item.IsMatch(lower, FilterComparisonType.LessThanOrEqualTo));
            // A missing level passes less-than-or-equal and fails greater-than-or-equal, so null
            // ranks below every level.
            Assert.True(item.IsMatch(null, FilterComparisonType.LessThanOrEqualTo));
            Assert.False(item.IsMatch(higher, FilterComparisonType.LessThanOrEqualTo));
            Assert.True(item.IsMatch(higher, FilterComparisonType.GreaterThanOrEqualTo));
            Assert.False(item.IsMatch(null, FilterComparisonType.GreaterThanOrEqualTo));

            // Higher in one part and lower in another: neither above nor below, yet still sorted.
            var mixed = new FireResistanceLevel(0, 90, 30);
            Assert.False(item.IsMatch(mixed, FilterComparisonType.LessThan));
            Assert.False(item.IsMatch(mixed, FilterComparisonType.GreaterThan));
            // The levels go in scrambled, so the assertion shows the generator's own ordering
            // rather than the input order.
            var sorted = new FireResistanceLevelFilterItemGenerator().GenerateFilterItemsFor(new[] { higher, mixed, item.Frl, lower });
            // The expected order is 30/30, then 60/60, then the mixed 90/30, then 90/90.
            Assert.Equal(new[] { lower, item.Frl, mixed, higher }, sorted.Select(x => ((FireResistanceLevelFilterItemViewModel)x).Frl));

            var unrated = new FireResistanceLevelFilterItemViewModel(null, true);
            // An unrated item matches a missing level under greater-than-or-equal, yet does not
            // equal a rated level.
            Assert.True(unrated.IsMatch(null, FilterComparisonType.GreaterThanOrEqualTo));
            Assert.False(unrated.IsMatch(lower, FilterComparisonType.Equals));

            var any = new MatchAllFilterItemViewModel<FireResistanceLevel>("Any");
            Assert.True(any.IsMatch(higher, FilterComparisonType.Equals));
            Assert.True(any.IsMatch(null, FilterComparisonType.LessThanOrEqualTo));
        }

        [Fact]
        public void NumericFilterPassesEverythingUntilAValueThenComparesEachWay()
        {
            var filter = new IntFilterViewModel<int>(x => x);
            // With no value entered, every input passes.
            Assert.True(filter.Passes(5));

            filter.Value = "45";
            filter.ComparisonType = FilterComparisonType.GreaterThanOrEqualTo;
            // The bound is inclusive: 45 passes greater-than-or-equal to 45, and 44 does not.
            Assert.True(filter.Passes(45));
            Assert.False(filter.Passes(44));

            filter.ComparisonType = FilterComparisonType.LessThanOrEqualTo;
            // Under less-than-or-equal the same value 45 lets 44 through and stops 46.
            Assert.True(filter.Passes(44));
            Assert.False(filter.Passes(46));
        }
    }
}
