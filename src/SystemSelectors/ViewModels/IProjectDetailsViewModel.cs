/*
 * Declares the loadable view model for one project, identified by ProjectId. It lists the
 * project's systems and the selected one, holds a flag for showing system details, and offers a
 * command to load models.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IProjectDetailsViewModel : ILoadableViewModel
    {
        ICommand LoadModelsCommand { get; }
        int ProjectId { get; }
        FentedorSelectSystemViewModel SelectedSystem { get; set; }
        bool ShowSystemDetails { get; set; }
        ObservableCollection<FentedorSelectSystemViewModel> Systems { get; }
    }
}
