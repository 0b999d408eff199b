/*
 * Declares a selector over framing systems for one parent system. It exposes that system, the
 * framing system type info, and an observable list of filter view models.
 */
using System.Collections.ObjectModel;

using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.SystemSelectors.ViewModels.Filters;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IFramingSystemSelectorViewModel : ISelectorViewModel<IFentedorFramingSystem>
    {
        IFentedorSystem System { get; }
        IFentedorFramingSystemTypeInfo FramingSystemType { get; }
        ObservableCollection<IFilterViewModel> FramingSystemFilters { get; }

    }
}
