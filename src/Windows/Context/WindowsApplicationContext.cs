using System;
using System.Diagnostics;

namespace Fentedor.Revit.Windows.Context
{
    /// <summary>
    /// The host process's main window is the owner of dialogs that are given none.
    /// </summary>
    public class WindowsApplicationContext : IWindowsApplicationContext
    {
        public WindowsApplicationContext(string defaultWindowTitle)
        {
            DefaultWindowTitle = defaultWindowTitle ?? throw new ArgumentNullException(nameof(defaultWindowTitle));
        }

        public string DefaultWindowTitle { get; }

        public IntPtr GetMainWindowHandle()
        {
            using (Process process = Process.GetCurrentProcess())
                return process.MainWindowHandle;
        }
    }
}
