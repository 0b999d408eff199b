/*
 * Declares a service that shows a titled status dialog for an async operation over an owner window
 * and returns its result and exception.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IOperationStatusWindowService
    {
        IOperationStatusDialogResult ShowDialog(IntPtr ownerWindowHandle, string windowTitle, IAsyncOperation asyncOperation);
    }
}
