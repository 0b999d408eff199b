/*
 * Builds one shared Serilog logger on the first GetLogger call and lets file logging be switched
 * on later without rebuilding it. Events go to a trace sink at Debug and above and, through an
 * async wrapper, to the Windows event log at Warning and above and to a composite sink gated by a
 * level switch. EnableFileLogging retunes that switch and adds a rolling file sink to the
 * composite. It therefore needs GetLogger to have run first, because both fields are null until
 * then.
 */
using System;
using Serilog;
using Serilog.Configuration;
using Serilog.Core;
using Serilog.Events;
using Serilog.Formatting.Display;
using Serilog.Sinks.RollingFile;
using Fentedor.Revit.Context;
using Fentedor.Revit.Logging.Serilog;

namespace Fentedor.Revit.Logging
{
    internal class LogService : ILogService, IDisposable
    {
        private readonly object syncObj = new object();
        private readonly IApplicationContext applicationContext;
        private CompositeEventSink compositeSink;
        private LoggingLevelSwitch compositeSinkLevelSwitch;
        private Logger logger;

        public LogService(IApplicationContext applicationContext)
        {
            if (applicationContext == null)
            {
                throw new ArgumentNullException(nameof(applicationContext));
            }

            this.applicationContext = applicationContext;
        }

        public void Dispose()
        {
            logger?.Dispose();
        }

        private Logger CreateLogger()
        {
            compositeSink = new CompositeEventSink();
            // Starts at Information, so the composite sink drops Verbose and Debug events until
            // EnableFileLogging sets another level.
            compositeSinkLevelSwitch = new LoggingLevelSwitch(LogEventLevel.Information);
            return
                new LoggerConfiguration()
                    .MinimumLevel.Verbose()
                    .Enrich.WithProperty("Application", "Revit")
                    .Enrich.WithProperty("Add-In", "Fentedor")
                    .Enrich.WithProperty("RevitVersion", 2022)
                    .Enrich.WithProcessId()
                    .Enrich.WithThreadId()
                    .Enrich.WithThreadName()
                    .WriteTo.Trace(restrictedToMinimumLevel: LogEventLevel.Debug, outputTemplate: "{Timestamp:HH:mm:ss.fff zzz} {ProcessId} {ThreadId}-{ThreadName} {Level} [{SourceContext}] {Message}{NewLine}{Exception}")
                    .WriteTo.Async(
                        x =>
                        {
                            x.EventLog("Fentedor System Selectors for Revit", outputTemplate: "{Message}{NewLine}{Exception}", restrictedToMinimumLevel: LogEventLevel.Warning);
                            x.Sink(compositeSink, restrictedToMinimumLevel: LogEventLevel.Verbose, levelSwitch: compositeSinkLevelSwitch);
                        },
                        10000)
                    .CreateLogger();
        }

        public void EnableFileLogging(string baseFileName, LogEventLevel level, int retainedFileCount)
        {
            // The switch gates the composite sink as a whole, so the new level applies to
            // everything inside it, not only the file sink added here.
            compositeSinkLevelSwitch.MinimumLevel = level;

            // With baseFileName "Fentedor" this gives
            // LocalAppDataDirectory\Logs\Fentedor-{Date}.log, where RollingFileSink replaces
            // {Date} so each day gets its own file.
            var fileName = System.IO.Path.Combine(System.IO.Path.Combine(applicationContext.LocalAppDataDirectory, "Logs"), baseFileName + "-{Date}.log");
            var textFormatter = new MessageTemplateTextFormatter("{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} {ProcessId} {ThreadId}-{ThreadName} {Level} [{SourceContext}] {Message}{NewLine}{Exception}", null);
            // No size limit, retainedFileCount old files kept, unbuffered, and shared so that more
            // than one process can write the same file.
            var sink = new RollingFileSink(fileName, textFormatter, null, retainedFileCount, null, false, true);

            compositeSink.Add(sink);
        }

        public Logger GetLogger()
        {
            // The lock makes concurrent first callers get the same logger instead of each creating
            // one.
            lock (syncObj)
            {
                if (logger == null)
                {
                    logger = CreateLogger();
                }
            }

            return logger;
        }
    }
}
