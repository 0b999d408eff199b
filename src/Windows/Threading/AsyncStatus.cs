/*
 * Async progress states; Default (0) is what an unset field holds, distinct from Initial.
 */
namespace Fentedor.Revit.Windows.Threading
{
    public enum AsyncStatus
    {
        Default = 0,
        Initial = 1,
        Busy = 2,
        Cancelled = 3,
        Error = 4,
    }
}
