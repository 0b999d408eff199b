/*
 * Adds convenience operations to LogMessageBuilder: appending many details at once, appending only
 * when a condition holds or an object is non-null, and turning the builder into a finished
 * LogMessage. Each conditional form returns the builder unchanged when it skips, so calls chain
 * without branching. ToLogMessage renders the details, which the builder keeps apart from its
 * template, through each detail's own ToLogMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Fentedor.Revit.Logging.Serilog
{
    public static class LogMessageBuilderExtensions
    {
        public static LogMessageBuilder Append(this LogMessageBuilder builder, IEnumerable<ILogMessageDetail> details)
        {
            if (builder == null)
                throw new ArgumentNullException(nameof(builder));

            if (details == null)
                throw new ArgumentNullException(nameof(details));

            // Each detail goes through the single-detail Append, so a null element throws
            // ArgumentNullException after the earlier details were already added.
            details.ForEach(x => builder.Append(x));
            return builder;
        }


        #region --== Conditional Appending ==--

        /// <summary>
        /// Builds a detail from the arguments and attaches it; the detail reaches the template only
        /// when ToLogMessage runs.
        /// </summary>
        public static LogMessageBuilder AppendDetail(this LogMessageBuilder builder, string name, object value, string displayName = null, Action<LogMessageDetail> detailAction = null, bool destructure = false)
        {
            // The initializer runs before detailAction, so the action sees these values and can
            // replace them or add child details.
            var detail = new LogMessageDetail(name)
            {
                DisplayName = displayName,
                Value = value,
                Destructure = destructure
            };

            // additional detail
            detailAction?.Invoke(detail);

            return builder.Append(detail);
        }


        public static LogMessageBuilder AppendDetailIf(
            this LogMessageBuilder builder,
            bool condition,
            string name, 
            object value, 
            string displayName = null, 
            Action<LogMessageDetail> detailAction = null, 
            bool destructure = false)
        {
            // When the condition is false, name and value have still been evaluated at the call
            // site, but no detail is created.
            return condition 
                ? builder.AppendDetail(name, value, displayName, detailAction, destructure) 
                : builder;
        }


        public static LogMessageBuilder AppendIf(this LogMessageBuilder builder, bool condition, string fragment)
        {
            return condition ? builder.Append(fragment) : builder;
        }


        public static LogMessageBuilder AppendIf<T>(this LogMessageBuilder builder, bool condition, string fragmentTemplate, T value)
        {
            return condition ? builder.Append(fragmentTemplate, value) : builder;
        }


        public static LogMessageBuilder AppendIf<T1, T2>(this LogMessageBuilder builder, bool condition, string fragmentTemplate, T1 value1, T2 value2)
        {
            return condition ? builder.Append(fragmentTemplate, value1, value2) : builder;
        }


        public static LogMessageBuilder AppendIf<T1, T2, T3>(this LogMessageBuilder builder, bool condition, string fragmentTemplate, T1 value1, T2 value2, T3 value3)
        {
            return condition ? builder.Append(fragmentTemplate, value1, value2, value3) : builder;
        }


        public static LogMessageBuilder AppendIf(this LogMessageBuilder builder, bool condition, string fragmentTemplate, params object[] values)
        {
            return condition ? builder.Append(fragmentTemplate, values) : builder;
        }


        /// <summary>
        /// For a non-nullable value type, obj is never null, so the fragment is always appended.
        /// </summary>
        public static LogMessageBuilder AppendIfAssigned<T>(this LogMessageBuilder builder, T obj, string fragment)
        {
            return obj != null ? builder.Append(fragment) : builder;
        }


        public static LogMessageBuilder AppendIfAssigned<T, TValue>(this LogMessageBuilder builder, T obj, string fragmentTemplate, TValue value)
        {
            return obj != null ? builder.Append(fragmentTemplate, value) : builder;
        }


        /// <summary>
        /// The value function is called only when obj is non-null, so it may dereference obj
        /// without its own check. The non-function overloads take values the caller has already
        /// computed.
        /// </summary>
        public static LogMessageBuilder AppendIfAssigned<T, TValue>(this LogMessageBuilder builder, T obj, string fragmentTemplate, Func<T, TValue> valueFunc)
        {
            return obj != null ? builder.Append(fragmentTemplate, valueFunc(obj)) : builder;
        }


        public static LogMessageBuilder AppendIfAssigned<T, T1, T2>(this LogMessageBuilder builder, T obj, string fragmentTemplate, T1 value1, T2 value2)
        {
            return obj != null ? builder.Append(fragmentTemplate, value1, value2) : builder;
        }


        public static LogMessageBuilder AppendIfAssigned<T, T1, T2>(this LogMessageBuilder builder, T obj, string fragmentTemplate, Func<T, T1> valueFunc1, Func<T, T2> valueFunc2)
        {
            return obj != null ? builder.Append(fragmentTemplate, valueFunc1(obj), valueFunc2(obj)) : builder;
        }


        public static LogMessageBuilder AppendIfAssigned<T, T1, T2, T3>(this LogMessageBuilder builder, T obj, string fragmentTemplate, T1 value1, T2 value2, T3 value3)
        {
            return obj != null ? builder.Append(fragmentTemplate, value1, value2, value3) : builder;
        }


        public static LogMessageBuilder AppendIfAssigned<T, T1, T2, T3>(this LogMessageBuilder builder, T obj, string fragmentTemplate, Func<T, T1> valueFunc1, Func<T, T2> valueFunc2, Func<T, T3> valueFunc3)
        {
            return obj != null ? builder.Append(fragmentTemplate, valueFunc1(obj), valueFunc2(obj), valueFunc3(obj)) : builder;
        }


        public static LogMessageBuilder AppendIfAssigned<T>(this LogMessageBuilder builder, T obj, string fragmentTemplate, params object[] values)
        {
            return obj != null ? builder.Append(fragmentTemplate, values) : builder;
        }


        public static LogMessageBuilder AppendIfAssigned<T>(this LogMessageBuilder builder, T obj, string fragmentTemplate, params Func<T, object>[] valueFuncs)
        {
            // Each function receives obj, and their results become the template's values in the
            // order given.
            return obj != null ? builder.Append(fragmentTemplate, valueFuncs.Select(f => f(obj)).ToArray()) : builder;
        }
        #endregion


        /// <summary>
        /// Copies the builder's template and values, so the builder is left unchanged and can
        /// produce a message again.
        /// </summary>
        public static LogMessage ToLogMessage(this LogMessageBuilder builder)
        {
            var template = new StringBuilder().Append(builder.Template);
            var values = builder.Values.ToList();

            // With details present, a " - " separator is added unless the template already ends
            // with one, and the details follow joined by ", ". For example, "Saved {File}" with
            // value "a.txt" and a detail Count = 3 becomes "Saved {File} - Count: {Count}" with
            // values "a.txt", 3.
            if (builder.Details.Count > 0)
            {
                if (!template.ToString().EndsWith(" - "))
                    template.Append(" - ");

                for (var i = 0; i < builder.Details.Count; i++)
                {
                    if (i > 0)
                        template.Append(", ");

                    var message = builder.Details[i].ToLogMessage();
                    template.Append(message.Template);
                    // Each detail's values are appended right after its template text, so the
                    // values stay in the same order as their placeholders.
                    values.AddRange(message.Values);
                }
            }

            return new LogMessage(template.ToString(), values);
        }
    }
}
