/*
 * Declares a comparison filter whose numeric value is held as a string.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface INumericValueFilterViewModel : IValueFilterViewModel
    {
        string Value { get; set; }
    }
}
