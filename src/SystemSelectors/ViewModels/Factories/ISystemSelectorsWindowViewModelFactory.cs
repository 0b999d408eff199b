/*
 * Declares a factory that builds the main selectors window view model from an owner window handle,
 * a project adapter and a Dispatcher.
 */
using System;
using System.Windows.Threading;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public interface ISystemSelectorsWindowViewModelFactory
    {
        SystemSelectorsWindowViewModel CreateViewModel(System.IntPtr windowHandle, ISystemSelectorProjectAdapter projectAdapter, Dispatcher revitThreadDispatcher);
    }
}
