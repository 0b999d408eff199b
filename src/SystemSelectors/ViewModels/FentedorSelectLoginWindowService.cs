/*
 * Shows the login window modally. ShowDialog creates the window and builds a view model from the
 * window's handle. It binds that view model to the window and centres the window on the given
 * owner, or on the screen when the handle is IntPtr.Zero. The view model is disposed when
 * ShowDialog returns, which happens only after the window closes.
 */
using System;
using Fentedor.Revit.Composition;
using Fentedor.Revit.SystemSelectors.ViewModels.Factories;
using Fentedor.Revit.Windows;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class FentedorSelectLoginWindowService : IFentedorSelectLoginWindowService
    {
        private readonly ILoginWindowViewModelFactory viewModelFactory;
        private readonly IFactory<LoginWindow> windowFactory;

        public FentedorSelectLoginWindowService(ILoginWindowViewModelFactory viewModelFactory, IFactory<LoginWindow> windowFactory)
        {
            this.viewModelFactory = viewModelFactory ?? throw new ArgumentNullException(nameof(viewModelFactory));
            this.windowFactory = windowFactory ?? throw new ArgumentNullException(nameof(windowFactory));
        }
        
        public bool? ShowDialog(IntPtr ownerWindowHandle)
        {
            var window = windowFactory.Create();
            // The window's handle is taken before the window is shown; the view model lives until
            // the method returns.
            using var viewModel = viewModelFactory.CreateViewModel(window.GetHandle());
            window.DataContext = viewModel;
            if (ownerWindowHandle != IntPtr.Zero)
            {
                window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                // The owner is set only for a non-zero handle, matching the CenterOwner placement.
                window.SetOwnerWindow(ownerWindowHandle);
            }
            else
            {
                window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            }
            // Returns the window's dialog result as given by ShowDialog.
            return window.ShowDialog();
        }
    }
}
