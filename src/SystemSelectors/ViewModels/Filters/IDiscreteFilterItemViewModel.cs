/*
 * Declares a discrete filter item's display text and whether it is contextual.
 */
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IDiscreteFilterItemViewModel : IViewModel
    {
        string DisplayValue { get; }
        bool IsContextual { get; }
    }
}
