/*
 * Declares the updater setting for whether to check for updates automatically.
 */
namespace Fentedor.Revit.Updater.Configuration
{
    public interface IUpdaterConfiguration
    {
        bool CheckForUpdatesAutomatically { get; }
    }
}
