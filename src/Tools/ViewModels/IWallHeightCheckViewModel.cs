/*
 * Declares one row of a wall height check: element id, type name, system number, level name,
 * actual height and a nullable maximum height.
 */
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.Tools.ViewModels
{
    public interface IWallHeightCheckViewModel : IViewModel
    {
        double ActualHeight { get; }
        long ElementId { get; }
        string LevelName { get; }
        double? MaxHeight { get; }
        string SystemNo { get; }
        string TypeName { get; }
    }
}
