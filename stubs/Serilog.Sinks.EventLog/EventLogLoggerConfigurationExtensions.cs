// Stand-in for the Serilog.Sinks.EventLog package: writes log events to the Windows event log.
using System;
using System.Diagnostics;
using System.IO;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting;
using Serilog.Formatting.Display;

namespace Serilog
{
    public static class EventLogLoggerConfigurationExtensions
    {
        private const string DefaultOutputTemplate = "{Message}{NewLine}{Exception}";

        /// <summary>
        /// Writes events at or above <paramref name="restrictedToMinimumLevel"/> to the event log under
        /// <paramref name="source"/>, creating the source when allowed. Failures are dropped.
        /// </summary>
        public static LoggerConfiguration EventLog(
            this LoggerSinkConfiguration loggerConfiguration,
            string source,
            string logName = null,
            string machineName = ".",
            string outputTemplate = DefaultOutputTemplate,
            LogEventLevel restrictedToMinimumLevel = LevelAlias.Minimum)
        {
            if (loggerConfiguration == null)
                throw new ArgumentNullException(nameof(loggerConfiguration));
            if (source == null)
                throw new ArgumentNullException(nameof(source));

            EventLogSink sink = new EventLogSink(source, logName ?? "Application", machineName ?? ".", new MessageTemplateTextFormatter(outputTemplate ?? DefaultOutputTemplate));
            return loggerConfiguration.Sink(sink, restrictedToMinimumLevel);
        }

        private class EventLogSink : ILogEventSink
        {
            /// <summary>
            /// The event log rejects messages longer than about 32K characters.
            /// </summary>
            private const int MaximumMessageLength = 31839;

            private readonly string source;
            private readonly string logName;
            private readonly string machineName;
            private readonly ITextFormatter formatter;
            private bool sourceChecked;

            public EventLogSink(string source, string logName, string machineName, ITextFormatter formatter)
            {
                this.source = source;
                this.logName = logName;
                this.machineName = machineName;
                this.formatter = formatter;
            }

            public void Emit(LogEvent logEvent)
            {
                try
                {
                    EnsureSource();

                    StringWriter writer = new StringWriter();
                    formatter.Format(logEvent, writer);
                    string message = writer.ToString();
                    if (message.Length > MaximumMessageLength)
                        message = message.Substring(0, MaximumMessageLength);

                    using (System.Diagnostics.EventLog log = new System.Diagnostics.EventLog(logName, machineName, source))
                        log.WriteEntry(message, GetEntryType(logEvent.Level));
                }
                catch (Exception)
                {
                    // No event log (or no right to write to it): the event is dropped.
                }
            }

            private void EnsureSource()
            {
                if (sourceChecked)
                    return;

                sourceChecked = true;
                try
                {
                    if (!System.Diagnostics.EventLog.SourceExists(source, machineName))
                        System.Diagnostics.EventLog.CreateEventSource(new EventSourceCreationData(source, logName) { MachineName = machineName });
                }
                catch (Exception)
                {
                    // Creating a source needs administrator rights; writing may still work if it exists.
                }
            }

            private static EventLogEntryType GetEntryType(LogEventLevel level)
            {
                if (level >= LogEventLevel.Error)
                    return EventLogEntryType.Error;

                return level == LogEventLevel.Warning ? EventLogEntryType.Warning : EventLogEntryType.Information;
            }
        }
    }
}
