/*
 * Holds a message template with its positional values. A null template, or one that
 * AsNullIfEmptyOrWhiteSpace turns into null, raises ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentedor.Revit;

namespace Fentedor.Revit.Logging.Serilog
{
    public class LogMessage : ILogMessage
    {
        public string Template { get; }

        public object[] Values { get; }


        public LogMessage(string template)
        {
            Template = template?.AsNullIfEmptyOrWhiteSpace() ?? throw new ArgumentException("template cannot be null or whitespace", nameof(template));
        }


        public LogMessage(string template, params object[] values)
            : this(template)
        {
            // A null array becomes an empty array, including the null that the sequence
            // constructor forwards when its values argument is null.
            Values = values ?? new object[] { };
        }


        public LogMessage(string template, IEnumerable<object> values)
            : this(template, values?.ToArray())
        {
        }
    }
}
