/*
 * Describes one field: its category, display text, name and an optional filter comparison.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface IFentedorSystemFieldInfo
    {
        string Category { get; }

        string Display { get; }

        FilterComparisonType? FilterComparisonType { get; }

        string Name { get; }
    }
}
