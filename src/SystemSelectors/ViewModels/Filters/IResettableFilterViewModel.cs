/*
 * Declares a filter view model that can be restored through Reset.
 */
namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IResettableFilterViewModel : IFilterViewModel
    {
        void Reset();
    }
}
