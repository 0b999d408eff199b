/*
 * Wraps the given async operation in a new status window view model on each call, keeping no state
 * of its own.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public class OperationStatusWindowViewModelFactory : IOperationStatusWindowViewModelFactory
    {
        public OperationStatusWindowViewModel CreateViewModel(IAsyncOperation asyncOperation)
        {
            return new OperationStatusWindowViewModel(asyncOperation);
        }
    }
}
