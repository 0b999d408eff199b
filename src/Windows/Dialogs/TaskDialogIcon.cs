/*
 * Task dialog icons; None is 0, so an unset field holds None.
 */
namespace Fentedor.Revit.Windows.Dialogs
{
    public enum TaskDialogIcon
    {
        None = 0,
        Shield = 1,
        Information = 2,
        Error = 3,
        Warning = 4,
    }
}
