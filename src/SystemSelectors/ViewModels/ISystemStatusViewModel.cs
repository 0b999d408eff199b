/*
 * Declares a view model that pairs a name with its ProjectItemStatus.
 */
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface ISystemStatusViewModel : IViewModel
    {
        string Name { get; }
        ProjectItemStatus Status { get; }
    }
}
