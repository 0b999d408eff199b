/*
 * Holds one framing detail of a selected system as three settable strings: name, value and note.
 */
namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISelectSystemFramingDetail
    {
        string Name { get; set; }
        string Value { get; set; }
        string Note { get; set; }
    }

    public class SelectSystemFramingDetail : ISelectSystemFramingDetail
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public string Note { get; set; }
    }
}
