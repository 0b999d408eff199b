/*
 * Adds child details to a detail and renders any detail, recursively, into a template and its
 * values.
 */
using System;
using System.Linq;
using Fentedor.Revit;

namespace Fentedor.Revit.Logging.Serilog
{
    public static class LogMessageDetailExtensions
    {
        public static LogMessageDetail AddDetail(this LogMessageDetail detail, ILogMessageDetail child)
        {
            detail.Details.Add(child);
            return detail;
        }


        public static LogMessageDetail AddDetail(this LogMessageDetail detail, string name, object value, string displayName = null, Action<LogMessageDetail> detailAction = null, bool destructure = false)
        {
            var childDetail = new LogMessageDetail(name)
            {
                DisplayName = displayName,
                Value = value,
                Destructure = destructure
            };

            // additional detail
            detailAction?.Invoke(childDetail);

            return AddDetail(detail, childDetail);
        }


        public static LogMessage ToLogMessage(this ILogMessageDetail detail)
        {
            var builder = new LogMessageBuilder();

            // name and value
            var detailName = detail.DisplayName?.AsNullIfEmptyOrWhiteSpace() ?? detail.Name;
            // The label is DisplayName when it is set, otherwise Name, while the placeholder
            // always uses Name; Destructure adds Serilog's "@" prefix. For example, Name "Size",
            // DisplayName "File size" and value 10 give "File size: {Size}" with value 10.
            builder.Append($"{detailName}: " + '{' + $"{(detail.Destructure ? "@" : "")}{detail.Name}" + '}', detail.Value);

            // child details
            if (detail.Details.Count > 0)
            {
                // Children follow the parent in parentheses, as in "Path: {Path} (Size: {Size},
                // Age: {Age})".
                builder.Append(" (");

                for (var i = 0; i < detail.Details.Count; i++)
                {
                    if (i > 0)
                        builder.Append(", ");

                    var message = detail.Details[i].ToLogMessage();
                    // Passing the child's value array spreads its elements into this builder's
                    // values, matching the placeholders just appended.
                    builder.Append(message.Template, message.Values);
                }

                builder.Append(")");
            }

            return builder.ToLogMessage();
        }
    }
}
