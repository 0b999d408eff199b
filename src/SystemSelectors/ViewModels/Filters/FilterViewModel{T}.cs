/*
 * Forwards untyped Passes calls to the typed overload for instances of T; null and objects of
 * other types fail.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public abstract class FilterViewModel<T> : FilterViewModel, IFilterViewModel<T>
    {
        public abstract bool Passes(T obj);

        public override bool Passes(object obj)
        {
            if (obj is T)
            {
                return Passes((T)obj);
            }
            return false;
        }
    }
}
