/*
 * One framing detail as a name, value and note.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISelectSystemFramingDetail
    {
        string Name { get; }

        string Value { get; }

        string Note { get; }
    }
}
