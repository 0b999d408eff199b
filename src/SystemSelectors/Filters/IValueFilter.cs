/*
 * A typed filter that can also extract a TValue from the object it checks.
 */
namespace Fentedor.Revit.SystemSelectors.Filters
{
    public interface IValueFilter<in T, out TValue> : IFilter<T>
    {
        TValue GetValue(T obj);
    }
}
