/*
 * Declares a single filter item that tests a value under a given comparison type.
 */
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.ViewModels.Filters
{
    public interface IDiscreteFilterItem<in TValue>
    {
        bool IsMatch(TValue value, FilterComparisonType comparisonType);
    }
}
