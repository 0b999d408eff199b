/*
 * Shows the about dialog owned by a window given as a native handle.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IAboutWindowService
    {
        Boolean? ShowDialog(IntPtr ownerWindowHandle);
    }
}
