/*
 * Holds the event source name for logging as a compile-time constant.
 */
namespace Fentedor.Revit.Logging
{
    internal static class LoggingConstants
    {
        public const string EventSourceName = "Fentedor System Selectors for Revit";
    }
}
