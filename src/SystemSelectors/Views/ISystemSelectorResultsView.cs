/*
 * Declares a results view that raises SystemClicked with FentedorSystemEventArgs.
 */
using System;

namespace Fentedor.Revit.SystemSelectors.Views
{
    public interface ISystemSelectorResultsView
    {
        event EventHandler<FentedorSystemEventArgs> SystemClicked;
    }
}
