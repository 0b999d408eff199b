namespace Fentedor.Revit.SystemSelectors.Filters
{
    /// <summary>
    /// A base implementation of <see cref="IFilter{T}"/> and <see cref="IFilter"/>.
    /// </summary>
    /// <typeparam name="T">The type of items being filtered.</typeparam>
    public abstract class Filter<T>
        : IFilter<T>, IFilter
    {
        /// <inheritdoc />
        public abstract bool Passes(T obj);

        /// <inheritdoc />
        bool IFilter.Passes(object obj)
        {
            // Items of another type, and null when T is a reference type, always fail instead of
            // throwing.
            if (obj is T typed)
            {
                return this.Passes(typed);
            }

            return false;
        }
    }
}
