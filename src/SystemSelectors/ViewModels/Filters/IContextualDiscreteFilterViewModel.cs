/*
 * Declares the untyped contract for discrete filters whose item lists can be extended, narrowed or
 * reset from a set of objects.
 */
using System.Collections;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IContextualDiscreteFilterViewModel : IFilterViewModel
    {
        void AddContextualItemsFor(IEnumerable objs);
        bool IsItemsFiltered { get; }
        void FilterItemsFor(IEnumerable objs);
        void ResetItems();
    }
}
