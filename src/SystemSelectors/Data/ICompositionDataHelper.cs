/*
 * Try-pattern lookups mapping a field name to a note name, and a name to a support note heading.
 */
namespace Fentedor.Revit.SystemSelectors.Data
{
    public interface ICompositionDataHelper
    {
        bool TryGetNoteNameForField(string fieldName, out string noteName);
        bool TryGetSupportNoteHeading(string name, out string heading);
    }
}
