/*
 * Lists updater window states. Idle is first, so it is the default value.
 */
namespace Fentedor.Revit.Updater.ViewModels
{
    public enum UpdaterWindowState
    {
        Idle,
        InProgress,
        Completed,
        Cancelled,
        Failed
    }
}
