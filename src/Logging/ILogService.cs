/*
 * Declares a logging service that turns on file logging from a base file name, a minimum level and
 * a retained file count, and returns a Serilog Logger.
 */
using Serilog;
using Serilog.Core;
using Serilog.Events;

namespace Fentedor.Revit.Logging
{
    internal interface ILogService
    {
        void EnableFileLogging(string baseFileName, LogEventLevel level, int retainedFileCount);

        Logger GetLogger();
    }
}
