/*
 * Declares the callback a filter group uses to reset a given set of filters.
 */
using System.Collections.Generic;

using Fentedor.Revit.SystemSelectors.Filters;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IFilterGroupViewModelContext
    {
        void ResetFilters(IEnumerable<IFilter> filters);
    }
}
