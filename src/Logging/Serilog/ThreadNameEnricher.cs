/*
 * Adds the writing thread's name to each log event as ThreadName, using "<No Name>" for unnamed
 * threads. An event that already has the property keeps its value.
 */
using System.Threading;
using Serilog.Core;
using Serilog.Events;

namespace Fentedor.Revit.Logging.Serilog
{
    public class ThreadNameEnricher : ILogEventEnricher
    {
        private const string DefaultValue = "<No Name>";
        public const string ThreadNamePropertyName = "ThreadName";

        public void Enrich(LogEvent logEvent, ILogEventPropertyFactory propertyFactory)
        {
            logEvent.AddPropertyIfAbsent(new LogEventProperty(ThreadNamePropertyName, new ScalarValue(Thread.CurrentThread.Name ?? DefaultValue)));
        }
    }
}
