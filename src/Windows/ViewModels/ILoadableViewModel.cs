/*
 * Extends activatable view models with loading, an AsyncStatus for loading progress, and a reload
 * ICommand.
 */
using System.Windows.Input;

using Fentedor.Revit.Windows.Threading;

namespace Fentedor.Revit.Windows.ViewModels
{
    public interface ILoadableViewModel : IActivatableViewModel
    {
        void Load();

        AsyncStatus LoadStatus { get; }

        ICommand ReloadCommand { get; }
    }
}
