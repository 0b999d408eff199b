using Fentedor.Revit.ComponentModel;

namespace Fentedor.Revit.Windows.ViewModels
{
    /// <summary>
    /// Base class of every view model; change notification comes from NotifyPropertyChanged.
    /// </summary>
    public abstract class ViewModel : NotifyPropertyChanged, IViewModel
    {
    }
}
