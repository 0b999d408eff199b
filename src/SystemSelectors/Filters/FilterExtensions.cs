namespace Fentedor.Revit.SystemSelectors.Filters
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Defines extensions for filters.
    /// </summary>
    public static class FilterExtensions
    {
        /// <summary>
        /// Filters the given <paramref name="items"/> using the specified <paramref name="filter"/>.
        /// </summary>
        /// <param name="filter">
        /// The <see cref="IFilter"/> to filter the <paramref name="items"/> with.
        /// </param>
        /// <param name="items">
        /// The <see cref="IEnumerable{T}"/> to filter.
        /// </param>
        /// <typeparam name="T">
        /// The type of items in the <paramref name="items"/>.
        /// </typeparam>
        /// <returns>
        /// The filtered <see cref="IEnumerable{T}"/>.
        /// </returns>
        public static IEnumerable<T> Filter<T>(this IFilter filter, IEnumerable<T> items)
        {
            // Goes through the untyped Passes, so items that are not of the filter's own type are
            // dropped.
            return items.Where(x => filter.Passes(x));
        }

        /// <summary>
        /// Filters the given <paramref name="items"/> using the specified <paramref name="filter"/>.
        /// </summary>
        /// <param name="filter">
        /// The <see cref="IFilter{T}"/> to filter the <paramref name="items"/> with.
        /// </param>
        /// <param name="items">
        /// The <see cref="IEnumerable{T}"/> to filter.
        /// </param>
        /// <typeparam name="T">
        /// The type of items in the <paramref name="items"/>.
        /// </typeparam>
        /// <returns>
        /// The filtered <see cref="IEnumerable{T}"/>.
        /// </returns>
        public static IEnumerable<T> Filter<T>(this IFilter<T> filter, IEnumerable<T> items)
        {
            // Filtering is deferred; the filter runs only when the result is enumerated.
            return items.Where(filter.Passes);
        }

        /// <summary>
        /// Filters the given <paramref name="items"/> using the specified <paramref name="filters"/>.
        /// </summary>
        /// <param name="filters">
        /// The <see cref="IEnumerable{T}"/> of <see cref="IFilter"/>s to filter the
        /// <paramref name="items"/> with.
        /// </param>
        /// <param name="items">
        /// The <see cref="IEnumerable{T}"/> to filter.
        /// </param>
        /// <typeparam name="T">
        /// The type of items in the <paramref name="items"/>.
        /// </typeparam>
        /// <returns>
        /// The filtered <see cref="IEnumerable{T}"/>.
        /// </returns>
        public static IEnumerable<T> Filter<T>(this IEnumerable<IFilter> filters, IEnumerable<T> items)
        {
            // Every filter must pass; an empty filter set passes every item. The filters are
            // enumerated again for each item, so a lazy sequence is re-evaluated each time.
            return items.Where(x => filters.All(f => f.Passes(x)));
        }

        /// <summary>
        /// Filters the given <paramref name="items"/> using the specified <paramref name="filters"/>.
        /// </summary>
        /// <param name="filters">
        /// The <see cref="IEnumerable{T}"/> of <see cref="IFilter"/>s to filter the
        /// <paramref name="items"/> with.
        /// </param>
        /// <param name="items">
        /// The <see cref="IEnumerable{T}"/> to filter.
        /// </param>
        /// <typeparam name="T">
        /// The type of items in the <paramref name="items"/>.
        /// </typeparam>
        /// <returns>
        /// The filtered <see cref="IEnumerable{T}"/>.
        /// </returns>
        public static IEnumerable<T> Filter<T>(this IEnumerable<IFilter<T>> filters, IEnumerable<T> items)
        {
            // Same all-must-pass rule as the untyped form: no filters keeps every item.
            return items.Where(x => filters.All(f => f.Passes(x)));
        }

        /// <summary>
        /// Filters the given <paramref name="items"/> using the specified <paramref name="filters"/>.
        /// </summary>
        /// <param name="items">
        /// The <see cref="IEnumerable{T}"/> to filter.
        /// </param>
        /// <param name="filters">
        /// Array of <see cref="IFilter{T}"/> to filter the
        /// <paramref name="items"/> with.
        /// </param>
        /// <typeparam name="T">
        /// The type of items in the <paramref name="items"/>.
        /// </typeparam>
        /// <returns>
        /// The filtered <see cref="IEnumerable{T}"/>.
        /// </returns>
        public static IEnumerable<T> Filter<T>(this IEnumerable<T> items, params IFilter<T>[] filters)
        {
            // Filters are chained lazily in the given order; with no filters the input comes back
            // unchanged.
            IEnumerable<T> filtered = items;

            foreach (IFilter<T> f in filters)
            {
                filtered = f.Filter(filtered);
            }

            return filtered;
        }
    }
}
