/*
 * Holds one numbered note of a selected system; ShouldDisplayName in SelectSystem.cs checks its
 * Name for the word Report.
 */
using System.Diagnostics;

namespace Fentedor.Revit.SystemSelectors.Model
{
    public interface ISelectSystemNote
    {
        int Number { get; set; }
        string Name { get; set; }
        string Value { get; set; }
    }

    [DebuggerDisplay("{Number}. {Name}: {Value}")]
    public class SelectSystemNote : ISelectSystemNote
    {
        public int Number { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
