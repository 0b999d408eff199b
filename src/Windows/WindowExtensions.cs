using System;
using System.Windows;
using System.Windows.Interop;

namespace Fentedor.Revit.Windows
{
    public static class WindowExtensions
    {
        /// <summary>
        /// Makes the native window <paramref name="ownerWindowHandle"/> the owner, which may belong
        /// to another thread or to a window that is not WPF.
        /// </summary>
        public static void SetOwnerWindow(this Window window, IntPtr ownerWindowHandle)
        {
            if (window == null)
                throw new ArgumentNullException(nameof(window));

            new WindowInteropHelper(window).Owner = ownerWindowHandle;
        }

        /// <summary>
        /// Creates the native window if needed, so a window that has not been shown yet has a handle
        /// to pass on as an owner.
        /// </summary>
        public static IntPtr GetHandle(this Window window)
        {
            if (window == null)
                throw new ArgumentNullException(nameof(window));

            return new WindowInteropHelper(window).EnsureHandle();
        }

        /// <summary>
        /// A window shown with ShowDialog is closed by setting its DialogResult, so ShowDialog
        /// returns <paramref name="dialogResult"/>; any other window is just closed.
        /// </summary>
        public static void Close(this Window window, bool? dialogResult)
        {
            if (window == null)
                throw new ArgumentNullException(nameof(window));

            try
            {
                // Setting a different value closes a modal window; a modeless one throws.
                if (window.DialogResult != dialogResult)
                {
                    window.DialogResult = dialogResult;
                    return;
                }
            }
            catch (InvalidOperationException)
            {
            }

            window.Close();
        }
    }
}
