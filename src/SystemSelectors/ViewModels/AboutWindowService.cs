using System;
using Fentedor.Revit.Composition;
using Fentedor.Revit.Windows;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class AboutWindowService : IAboutWindowService
    {
        private readonly AboutWindowViewModel viewModel;
        private readonly IFactory<AboutWindow> windowFactory;

        public AboutWindowService(AboutWindowViewModel viewModel, IFactory<AboutWindow> windowFactory)
        {
            this.viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));
            this.windowFactory = windowFactory ?? throw new ArgumentNullException(nameof(windowFactory));
        }

        /// <summary>
        /// A new window is made for each showing, since a closed window cannot be shown again. A
        /// zero owner handle centres it on the screen.
        /// </summary>
        public bool? ShowDialog(IntPtr ownerWindowHandle)
        {
            var window = windowFactory.Create();
            window.DataContext = viewModel;
            if (ownerWindowHandle != IntPtr.Zero)
            {
                window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
                window.SetOwnerWindow(ownerWindowHandle);
            }
            else
            {
                window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
            }
            return window.ShowDialog();
        }
    }
}
