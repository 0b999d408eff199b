/*
 * Builds a message template piece by piece and collects the values for its placeholders in the
 * same order, plus a separate list of details. Callers must write one placeholder for each value
 * they append. The extension ToLogMessage later renders the details onto the end of the template.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Fentedor.Revit.Logging.Serilog
{
    public class LogMessageBuilder
    {
        private readonly StringBuilder templateBuilder;
        private readonly List<object> values;

        public IList<ILogMessageDetail> Details { get; }

        public string Template => templateBuilder.ToString();

        /// <summary>
        /// A read-only view over the values list, so it reflects later appends without letting
        /// callers add to it directly.
        /// </summary>
        public IReadOnlyList<object> Values { get; }


        public LogMessageBuilder()
        {
            templateBuilder = new StringBuilder();
            values = new List<object>();
            Values = values.AsReadOnly();
            Details = new List<ILogMessageDetail>();
        }


        public LogMessageBuilder Append(string fragment)
        {
            templateBuilder.Append(fragment);
            return this;
        }


        /// <summary>
        /// The fragment should carry one placeholder for the value; for example, Append("Opened
        /// {File}", "a.txt") adds one template piece and one value.
        /// </summary>
        public LogMessageBuilder Append<T>(string fragmentTemplate, T value)
        {
            templateBuilder.Append(fragmentTemplate);
            values.Add(value);
            return this;
        }


        public LogMessageBuilder Append<T1, T2>(string fragmentTemplate, T1 value1, T2 value2)
        {
            templateBuilder.Append(fragmentTemplate);
            values.Add(value1);
            values.Add(value2);
            return this;
        }


        public LogMessageBuilder Append<T1, T2, T3>(string fragmentTemplate, T1 value1, T2 value2, T3 value3)
        {
            templateBuilder.Append(fragmentTemplate);
            values.Add(value1);
            values.Add(value2);
            values.Add(value3);
            return this;
        }


        public LogMessageBuilder Append(string fragmentTemplate, params object[] values)
        {
            if (values == null)
                throw new ArgumentNullException(nameof(values));

            templateBuilder.Append(fragmentTemplate);
            // The array's elements are added one by one, so Append("{A} {B}", 1, 2) adds two
            // values, not one array.
            this.values.AddRange(values);
            return this;
        }


        public LogMessageBuilder Append(ILogMessageDetail detail)
        {
            if (detail == null)
                throw new ArgumentNullException(nameof(detail));

            Details.Add(detail);

            return this;
        }
    }
}
