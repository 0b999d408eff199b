/*
 * Declares the untyped discrete filter view model: an ICollectionView of items, the selected item,
 * and override and enabled flags.
 */
using System.ComponentModel;

using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IDiscreteFilterViewModel : IFilterViewModel
    {
        ICollectionView Items { get; }
        IDiscreteFilterItemViewModel SelectedItem { get; set; }
        bool IsSelectedItemOverriden { get; }
        bool IsEnabled { get; }
    }
}
