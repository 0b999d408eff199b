/*
 * Declares a factory that builds the updater window view model for a given check mode.
 */
namespace Fentedor.Revit.Updater.ViewModels.Factories
{
    public interface IUpdaterWindowViewModelFactory
    {
        UpdaterWindowViewModel CreateViewModel(UpdateCheckMode mode);
    }
}
