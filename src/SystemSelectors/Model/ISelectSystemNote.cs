/*
 * A numbered note with a name and value.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISelectSystemNote
    {
        int Number { get; }

        string Name { get; }

        string Value { get; }
    }
}
