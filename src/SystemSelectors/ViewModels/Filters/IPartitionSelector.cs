/*
 * Declares a selector that returns values chosen from a given sequence of T.
 */
using System.Collections.Generic;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IPartitionSelector<T>
    {
        IEnumerable<T> SelectFrom(IEnumerable<T> values);
    }
}
