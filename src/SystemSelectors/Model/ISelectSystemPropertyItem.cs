/*
 * One property of a selected system, as name and value.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISelectSystemPropertyItem
    {
        string Name { get; }

        string Value { get; }
    }
}
