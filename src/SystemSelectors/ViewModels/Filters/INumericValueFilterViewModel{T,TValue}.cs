/*
 * Joins the numeric, typed-value and resettable filter view models, contravariant in T.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface INumericValueFilterViewModel<in T, TValue>
        : INumericValueFilterViewModel, IValueFilterViewModel<T, TValue>, IResettableFilterViewModel
    {
    }
}
