/*
 * Joins the untyped item view model to its typed, contravariant item interface.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IDiscreteFilterItemViewModel<in TValue> : IDiscreteFilterItemViewModel, IDiscreteFilterItem<TValue>
    {
    }
}
