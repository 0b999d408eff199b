/*
 * Declares a factory that pairs one system's detail data with a context to build a
 * FentedorSelectSystemViewModel.
 */
using Fentedor.Revit.Web.Select;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public interface IFentedorSelectSystemViewModelFactory
    {
        FentedorSelectSystemViewModel CreateViewModel(ISelectSystemDetailData data, IFentedorSelectSystemViewModelContext context);
    }
}
