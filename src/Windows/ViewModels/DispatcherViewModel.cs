using System.Windows.Threading;

namespace Fentedor.Revit.Windows.ViewModels
{
    /// <summary>
    /// A view model bound to the dispatcher of the thread that created it, so updates reported
    /// from other threads can be marshalled back to its view.
    /// </summary>
    public abstract class DispatcherViewModel : ViewModel
    {
        protected DispatcherViewModel()
        {
            Dispatcher = Dispatcher.CurrentDispatcher;
        }

        protected Dispatcher Dispatcher { get; }
    }
}
