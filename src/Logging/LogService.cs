/*
 * Builds one shared Serilog logger on first request and lets file logging be attached to it later.
 * GetLogger creates the logger under a lock. CreateLogger sends events to trace output at Debug,
 * to the Windows event log at Warning, and to a composite sink gated by a level switch.
 * EnableFileLogging changes that switch and adds a rolling file sink. It depends on GetLogger
 * having run first, because the switch and the composite sink are null until then.
 */
using System;
using System.IO;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Display;
using Fentedor.Revit.Context;
using Fentedor.Revit.Logging.Serilog;

namespace Fentedor.Revit.Logging
{
    internal class LogService : ILogService, IDisposable
    {
        private readonly IApplicationContext applicationContext;

        /// <summary>
        /// Both fields are set only by CreateLogger and are replaced each time it runs.
        /// </summary>
        private CompositeEventSink compositeSink;
        private LoggingLevelSwitch compositeSinkLevelSwitch;

        private Logger logger;

        private readonly object syncObj = new object();

        public LogService(IApplicationContext applicationContext)
        {
            if (applicationContext == null)
                throw new ArgumentNullException(nameof(applicationContext));

            this.applicationContext = applicationContext;
        }

        public void Dispose()
        {
            // The logger is null when GetLogger was never called.
            logger?.Dispose();
        }

        private Logger CreateLogger()
        {
            compositeSink = new CompositeEventSink();

            // The switch starts at Information. Changing it later filters the composite sink
            // without rebuilding the logger.
            compositeSinkLevelSwitch = new LoggingLevelSwitch(LogEventLevel.Information);

            // A Verbose minimum lets every event through the logger itself, so filtering happens
            // in each sink.
            return new LoggerConfiguration()
                .MinimumLevel.Verbose()
                .Enrich.WithProperty("Application", "Revit")
                .Enrich.WithProperty("Add-In", "Fentedor")
                .Enrich.WithProperty("RevitVersion", 2024)
                .Enrich.WithProcessId()
                .Enrich.WithThreadId()
                .Enrich.WithThreadName()
                .WriteTo.Trace(LogEventLevel.Debug,
                               "{Timestamp:HH:mm:ss.fff zzz} {ProcessId} {ThreadId}-{ThreadName} {Level} [{SourceContext}] {Message}{NewLine}{Exception}")
                .WriteTo.Async(x => 
                {
                    // Both sinks sit inside the Async wrapper, so they are written from a
                    // background worker rather than the caller's thread.
                    x.EventLog("Fentedor System Selectors for Revit", machineName: ".", outputTemplate: "{Message}{NewLine}{Exception}", restrictedToMinimumLevel: LogEventLevel.Warning);
                    x.Sink(compositeSink, LogEventLevel.Verbose, compositeSinkLevelSwitch);
                })
                .CreateLogger();
        }

        public void EnableFileLogging(string baseFileName, LogEventLevel level, int retainedFileCount)
        {
            compositeSinkLevelSwitch.MinimumLevel = level;

            // The rolling sink fills in {Date} for each day, giving one file per day under the
            // Logs folder.
            string logFileFormat = Path.Combine(Path.Combine(applicationContext.LocalAppDataDirectory, "Logs"), baseFileName + "-{Date}.log");
            
            MessageTemplateTextFormatter formatter = new MessageTemplateTextFormatter("{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} {ProcessId} {ThreadId}-{ThreadName} {Level} [{SourceContext}] {Message}{NewLine}{Exception}");

            global::Serilog.Sinks.RollingFile.RollingFileSink rollingFileSink = new global::Serilog.Sinks.RollingFile.RollingFileSink(logFileFormat, formatter, null, retainedFileCount, shared: true);
            
            // Events logged before this call do not reach the file.
            compositeSink.Add(rollingFileSink);
        }

        public Logger GetLogger()
        {
            // The lock makes sure concurrent first calls build only one logger and one set of sink
            // fields.
            lock (syncObj)
            {
                if (logger == null)
                    logger = CreateLogger();
            }

            return logger;
        }
    }
}
