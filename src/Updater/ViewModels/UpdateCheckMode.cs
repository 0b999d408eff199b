/*
 * Distinguishes manual from automatic update checks. Manual is first, so it is the default value.
 */
namespace Fentedor.Revit.Updater.ViewModels
{
    public enum UpdateCheckMode
    {
        Manual,
        Automatic
    }
}
