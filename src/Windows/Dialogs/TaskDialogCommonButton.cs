/*
 * Common task dialog buttons; None is 0, so an unset field holds None.
 */
namespace Fentedor.Revit.Windows.Dialogs
{
    public enum TaskDialogCommonButton
    {
        None = 0,
        Ok = 1,
        Yes = 2,
        No = 3,
        Cancel = 4,
        Retry = 5,
        Close = 6,
    }
}
