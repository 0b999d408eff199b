/*
 * Declares a service that shows the login dialog over a native owner window and returns a nullable
 * result.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IFentedorSelectLoginWindowService
    {
        bool? ShowDialog(IntPtr ownerWindowHandle);
    }
}
