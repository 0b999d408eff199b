/*
 * Partition selectors for strings. The base selector keeps, in input order, the values its filter
 * passes. The sorting subclass reorders that filtered result with an ordering function, which is
 * OrderByLogicalString unless another is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentedor.Revit.SystemSelectors.Filters;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public class StringPartitionSelector : IPartitionSelector<string>
    {
        private readonly IFilter<string> filter;

        public StringPartitionSelector(IFilter<string> filter)
        {
            this.filter = filter ?? throw new ArgumentNullException(nameof(filter));
        }

        public virtual IEnumerable<string> SelectFrom(IEnumerable<string> values)
        {
            // Deferred: the filter runs only when the result is enumerated, which
            // PartitioningFilterItemGenerator does at once with ToList.
            return values.Where(filter.Passes);
        }
    }

    public class SortingStringPartitionSelector : StringPartitionSelector
    {
        private readonly Func<IEnumerable<string>, IOrderedEnumerable<string>> orderFunc;

        public SortingStringPartitionSelector(IFilter<string> filter)
            : this(filter, x => x.OrderByLogicalString())
        {
        }

        public SortingStringPartitionSelector(IFilter<string> filter, Func<IEnumerable<string>, IOrderedEnumerable<string>> orderFunc) : base(filter)
        {
            this.orderFunc = orderFunc ?? throw new ArgumentNullException(nameof(orderFunc));
        }

        public override IEnumerable<string> SelectFrom(IEnumerable<string> values)
        {
            // Filtering happens before ordering, so only values that pass the filter are sorted.
            return orderFunc(base.SelectFrom(values));
        }
    }
}
