/*
 * Filter contracts: an untyped Passes check, and a typed one that is contravariant in T.
 */
namespace Fentedor.Revit.SystemSelectors.Filters
{
    public interface IFilter
    {
        bool Passes(object obj);
    }

    public interface IFilter<in T> : IFilter
    {
        bool Passes(T obj);
    }
}
