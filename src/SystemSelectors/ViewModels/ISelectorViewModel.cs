/*
 * Declares loadable selector view models with an ICollectionView of items, a selection and a
 * reset-filters command. The generic form redeclares SelectedItem with new, so it is typed as T.
 */
using System.ComponentModel;
using System.Windows.Input;

using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface ISelectorViewModel : ILoadableViewModel
    {
        ICollectionView Items { get; }
        object SelectedItem { get; set; }
        ICommand ResetFiltersCommand { get; }
    }

    public interface ISelectorViewModel<T> : ISelectorViewModel
    {
        new T SelectedItem { get; set; }
    }
}
