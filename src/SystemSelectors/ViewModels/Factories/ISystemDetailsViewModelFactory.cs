/*
 * Declares a factory that builds the details view model for a given IFentedorSystem.
 */
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public interface ISystemDetailsViewModelFactory
    {
        ISystemDetailsViewModel CreateDetailsViewModel(IFentedorSystem system);
    }
}
