/*
 * Shows a modal status window that runs an IAsyncOperation: it builds a view model for the
 * operation and a window from their factories, binds them, centres the window on its owner or on
 * the screen, and returns the dialog result together with any exception the view model recorded.
 * The view model is disposed as soon as ShowDialog returns, which also disposes the operation when
 * it is disposable.
 */
using System;
using System.Windows;
using Fentedor.Revit.SystemSelectors.ViewModels.Factories;
using Fentedor.Revit.Composition;
using Fentedor.Revit.Windows;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public class OperationStatusWindowService : IOperationStatusWindowService
    {
        private readonly IOperationStatusWindowViewModelFactory opStatusWindowViewModelFactory;
        private readonly IFactory<OperationStatusWindow> opStatusWindowFactory;

        public OperationStatusWindowService(
            IOperationStatusWindowViewModelFactory opStatusWindowViewModelFactory,
            IFactory<OperationStatusWindow> opStatusWindowFactory)
        {
            this.opStatusWindowViewModelFactory = opStatusWindowViewModelFactory ?? throw new ArgumentNullException(nameof(opStatusWindowViewModelFactory));
            this.opStatusWindowFactory = opStatusWindowFactory ?? throw new ArgumentNullException(nameof(opStatusWindowFactory));
        }

        public IOperationStatusDialogResult ShowDialog(IntPtr ownerWindowHandle, string windowTitle, IAsyncOperation asyncOperation)
        {
            using (var viewModel = opStatusWindowViewModelFactory.CreateViewModel(asyncOperation))
            {
                var dialog = opStatusWindowFactory.Create();

                dialog.Title = windowTitle;
                dialog.DataContext = viewModel;

                // IntPtr.Zero means no owner, so the window is centred on the screen instead.
                if (ownerWindowHandle != IntPtr.Zero)
                {
                    dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                    dialog.SetOwnerWindow(ownerWindowHandle);
                }
                else
                {
                    dialog.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }

                var result = dialog.ShowDialog();

                // Built after the dialog closes and before the using block disposes the view
                // model, so Exception is read while the view model is still alive.
                return new OperationStatusDialogResult
                {
                    Result = result,
                    Exception = viewModel.Exception
                };
            }
        }
    }
}
