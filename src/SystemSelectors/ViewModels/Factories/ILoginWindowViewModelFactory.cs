/*
 * Declares a factory that builds a LoginWindowViewModel for a native window handle.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Factories
{
    public interface ILoginWindowViewModelFactory
    {
        LoginWindowViewModel CreateViewModel(IntPtr windowHandle);
    }
}
