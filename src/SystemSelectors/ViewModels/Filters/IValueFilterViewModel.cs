/*
 * Declares a filter view model whose comparison type can be read and set.
 */
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IValueFilterViewModel : IFilterViewModel
    {
        FilterComparisonType ComparisonType { get; set; }
    }
}
