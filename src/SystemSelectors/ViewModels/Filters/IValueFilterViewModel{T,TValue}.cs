/*
 * A typed value filter view model that also filters items of T.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IValueFilterViewModel<in T, TValue> : IValueFilterViewModel, IFilterViewModel<T>
    {
    }
}
