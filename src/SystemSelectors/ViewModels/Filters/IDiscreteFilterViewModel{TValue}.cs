/*
 * Redeclares SelectedItem with new, so generic callers get items typed by TValue.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IDiscreteFilterViewModel<TValue> : IDiscreteFilterViewModel
    {
        new IDiscreteFilterItemViewModel<TValue> SelectedItem { get; set; }
    }
}
