/*
 * Declares a factory that builds a project details view model from an int project id, a context, a
 * Dispatcher and a project adapter.
 */
using System.Windows.Threading;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public interface IProjectDetailsViewModelFactory
    {
        IProjectDetailsViewModel CreateViewModel(int projectId, IProjectDetailsViewModelContext context, Dispatcher revitThreadDispatcher, ISystemSelectorProjectAdapter projectAdapter);
    }
}
