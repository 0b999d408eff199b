using System;

namespace Fentedor.Revit.SystemSelectors.Parsers
{
    /// <summary>
    /// Raised when a value from the catalogue does not have the form a parser accepts.
    /// </summary>
    public class ParsingException : Exception
    {
        public ParsingException(string message)
            : base(message)
        {
        }

        public ParsingException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
