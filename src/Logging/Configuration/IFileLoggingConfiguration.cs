/*
 * File logging settings: an on/off switch, a level name and a retained file count.
 */
namespace Fentedor.Revit.Logging.Configuration
{
    public interface IFileLoggingConfiguration
    {
        bool Enabled { get; }
        string LogLevel { get; }
        int RetainedFileCount { get; }
    }
}
