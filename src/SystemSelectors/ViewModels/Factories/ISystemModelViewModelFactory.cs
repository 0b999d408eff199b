/*
 * Declares a factory that builds a SystemModelViewModel from a system, a framing system and a
 * context.
 */
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public interface ISystemModelViewModelFactory
    {
        SystemModelViewModel CreateViewModel(IFentedorSystem system, IFentedorFramingSystem framingSystem, ISystemModelViewModelContext context);
    }
}
