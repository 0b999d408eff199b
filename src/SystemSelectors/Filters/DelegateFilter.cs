namespace Fentedor.Revit.SystemSelectors.Filters
{
    using System;

    /// <summary>
    /// A <see cref="DelegateFilter{T}"/> that uses a <see cref="Predicate{T}"/> to determine
    /// whether items pass the filter.
    /// </summary>
    /// <typeparam name="T">The type of items being filtered.</typeparam>
    public class DelegateFilter<T>
        : Filter<T>
    {
        /// <summary>
        /// The <see cref="Predicate{T}"/> to use to determine whether items pass the filter.
        /// </summary>
        private readonly Predicate<T> predicate;

        /// <summary>
        /// Initializes a new instance of the <see cref="DelegateFilter{T}"/> class.
        /// </summary>
        /// <param name="predicate">
        /// The <see cref="Predicate{T}"/> to use to determine whether items pass the filter.
        /// </param>
        public DelegateFilter(Predicate<T> predicate)
        {
            // Rejected here so a missing predicate fails at construction instead of on the first
            // Passes call.
            if (predicate == null)
            {
                throw new ArgumentNullException(nameof(predicate));
            }

            this.predicate = predicate;
        }

        /// <inheritdoc />
        public override bool Passes(T obj)
        {
            // Any exception from the predicate passes to the caller unchanged.
            return this.predicate(obj);
        }
    }
}
