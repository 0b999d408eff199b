/*
 * A named value to attach to a log message, with an optional display name, a destructure flag and
 * nested child details. Its name becomes the placeholder when it is rendered.
 */
using System;
using System.Collections.Generic;
using Fentedor.Revit;

namespace Fentedor.Revit.Logging.Serilog
{
    public class LogMessageDetail : ILogMessageDetail
    {
        public bool Destructure { get; set; }

        public string DisplayName { get; set; }

        public string Name { get; }

        public object Value { get; set; }

        public IList<ILogMessageDetail> Details { get; }


        public LogMessageDetail(string name)
        {
            // A null name, or one that AsNullIfEmptyOrWhiteSpace turns into null, raises
            // ArgumentException.
            Name = name?.AsNullIfEmptyOrWhiteSpace() ?? throw new ArgumentException("name cannot be null or whitespace", nameof(name));
            Details = new List<ILogMessageDetail>();
        }


        public LogMessageDetail(string name, object value)
            : this(name)
        {
            Value = value;
        }
    }
}
