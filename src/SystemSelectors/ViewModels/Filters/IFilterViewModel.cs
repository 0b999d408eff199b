/*
 * Declares the base filter view model. It combines the view model contract with the filter
 * contract imported under an alias, and adds a display name and a change event.
 */
using System;
using Fentedor.Revit.Windows.ViewModels;
using IFentedorFilter = Fentedor.Revit.SystemSelectors.Filters.IFilter;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IFilterViewModel : IViewModel, IFentedorFilter
    {
        string DisplayName { get; }

        event EventHandler FilterChanged;
    }
}
