/*
 * Declares the loadable details view model for one system. It exposes the system's detail data,
 * its illustration and system images, each as a URI string and a BitmapSource, and observable
 * lists of composition items and notes.
 */
using System.Windows.Media.Imaging;
using System.Collections.ObjectModel;

using Fentedor.Revit.SystemSelectors.Model;
using Fentedor.Revit.Web.Data;
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface ISystemDetailsViewModel : ILoadableViewModel
    {
        IFentedorSystem System { get; }
        ISystemDetailsData Data { get; }
        string SystemIllustrationImageUri { get; }
        BitmapSource SystemIllustrationImageSource { get; }
        string SystemImageUri { get; }
        BitmapSource SystemImageSource { get; }
        ObservableCollection<SystemCompositionItemViewModel> CompositionItems { get; }
        ObservableCollection<SystemNoteViewModel> SystemNotes { get; }
    }
}
