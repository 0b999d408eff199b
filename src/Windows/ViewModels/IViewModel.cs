using System.ComponentModel;

namespace Fentedor.Revit.Windows.ViewModels
{
    /// <summary>
    /// A view model notifies its views of property changes.
    /// </summary>
    public interface IViewModel : INotifyPropertyChanged
    {
    }
}
