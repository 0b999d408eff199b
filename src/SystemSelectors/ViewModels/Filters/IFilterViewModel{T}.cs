/*
 * Combines the untyped filter view model with a contravariant filter over T.
 */
using Fentedor.Revit.SystemSelectors.Filters;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IFilterViewModel<in T> : IFilterViewModel, IFilter<T>
    {
    }
}
