/*
 * Declares a factory that wraps an IAsyncOperation in an OperationStatusWindowViewModel.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public interface IOperationStatusWindowViewModelFactory
    {
        OperationStatusWindowViewModel CreateViewModel(IAsyncOperation asyncOperation);
    }
}
