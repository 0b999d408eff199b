/*
 * Declares a factory that builds a framing-system selector view model for a given IFentedorSystem.
 */
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public interface IFramingSystemSelectorViewModelFactory
    {
        IFramingSystemSelectorViewModel CreateFramingSystemSelectorViewModel(IFentedorSystem system);
    }
}
