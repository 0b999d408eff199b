/*
 * Declares a selector for one system type. It has a display name, string-valued sub-type and
 * system code filters, and filter groups in an observable collection.
 */
using System.Collections.ObjectModel;

using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface ISystemSelectorViewModel : ISelectorViewModel
    {
        string DisplayName { get; }
        IDiscreteFilterViewModel<string> SubTypeFilter { get; }
        IDiscreteFilterViewModel<string> SystemCodeFilter { get; }
        ObservableCollection<FilterGroupViewModel> FilterGroups { get; }
        IFentedorSystemTypeInfo SystemType { get; }

    }
}
