/*
 * Holds one name and value pair of text, shown in the debugger as "Name: Value"; composition items
 * build on this interface.
 */
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISelectSystemPropertyItem
    {
        string Name { get; set; }
        string Value { get; set; }
    }

    [DebuggerDisplay("{Name}: {Value}")]
    public class SelectSystemPropertyItem : ISelectSystemPropertyItem
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
