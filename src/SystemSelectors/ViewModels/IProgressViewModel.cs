/*
 * Declares a progress view model that exposes a value with minimum and maximum bounds, plus an
 * indeterminate flag.
 */
using Fentedor.Revit.Windows.ViewModels;

namespace Fentedor.Revit.SystemSelectors.ViewModels
{
    public interface IProgressViewModel : IViewModel
    {
        bool IsIndeterminate { get; }
        double Maximum { get; }
        double Minimum { get; }
        double Value { get; }
    }
}
