/*
 * Supplies a default window title and the main window's native handle.
 */
namespace Fentedor.Revit.Windows.Context {
    public interface IWindowsApplicationContext {
        string DefaultWindowTitle { get; }
        System.IntPtr GetMainWindowHandle();
    }
}
