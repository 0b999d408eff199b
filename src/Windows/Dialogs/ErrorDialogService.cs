/*
 * Turns each error or warning request into one call to ITaskDialogService.Show. Every public
 * overload ends in the private six-argument Show. The overloads differ only in the icon, in which
 * optional parts they pass as null, and in whether the caller gives an owner handle or
 * IntPtr.Zero. The IMessageDisplayInfo overloads go through a second private Show that reads the
 * summary, message, additional info and exception from the info first.
 */
using System;

namespace Fentedor.Revit.Windows.Dialogs
{
    /// <summary>
    /// Shows errors and warnings as task dialogs: the summary is the main instruction, the message
    /// and any additional info are the content, and an exception's details go in the expanded part.
    /// </summary>
    public class ErrorDialogService : IErrorDialogService
    {
        /// <summary>
        /// Everything about display is delegated to this: owner, title, buttons and the dialog
        /// itself.
        /// </summary>
        private readonly ITaskDialogService taskDialogService;

        public ErrorDialogService(ITaskDialogService taskDialogService)
        {
            this.taskDialogService = taskDialogService ?? throw new ArgumentNullException(nameof(taskDialogService));
        }

        /// <summary>
        /// The error overloads fix TaskDialogIcon.Error. The warning set below has the same
        /// parameter lists and differs only in passing TaskDialogIcon.Warning.
        /// </summary>
        public void ShowErrorDialog(IntPtr ownerWindowHandle, string summary, string message) => Show(ownerWindowHandle, TaskDialogIcon.Error, summary, message, null, null);

        public void ShowErrorDialog(IntPtr ownerWindowHandle, string summary, string message, Exception exception) => Show(ownerWindowHandle, TaskDialogIcon.Error, summary, message, null, exception);

        public void ShowErrorDialog(IntPtr ownerWindowHandle, string summary, string message, string additionalInfo) => Show(ownerWindowHandle, TaskDialogIcon.Error, summary, message, additionalInfo, null);

        public void ShowErrorDialog(IntPtr ownerWindowHandle, string summary, string message, string additionalInfo, Exception exception) => Show(ownerWindowHandle, TaskDialogIcon.Error, summary, message, additionalInfo, exception);

        public void ShowErrorDialog(IntPtr ownerWindowHandle, IMessageDisplayInfo info) => Show(ownerWindowHandle, TaskDialogIcon.Error, info);

        /// <summary>
        /// The overloads without an owner forward IntPtr.Zero to their owner-taking twins, so
        /// Show(TaskDialogOptions, IntPtr) on the task dialog service picks the main window
        /// instead.
        /// </summary>
        public void ShowErrorDialog(string summary, string message) => ShowErrorDialog(IntPtr.Zero, summary, message);

        public void ShowErrorDialog(string summary, string message, Exception exception) => ShowErrorDialog(IntPtr.Zero, summary, message, exception);

        public void ShowErrorDialog(string summary, string message, string additionalInfo) => ShowErrorDialog(IntPtr.Zero, summary, message, additionalInfo);

        public void ShowErrorDialog(string summary, string message, string additionalInfo, Exception exception) => ShowErrorDialog(IntPtr.Zero, summary, message, additionalInfo, exception);

        public void ShowErrorDialog(IMessageDisplayInfo info) => ShowErrorDialog(IntPtr.Zero, info);

        public void ShowWarningDialog(IntPtr ownerWindowHandle, string summary, string message) => Show(ownerWindowHandle, TaskDialogIcon.Warning, summary, message, null, null);

        public void ShowWarningDialog(IntPtr ownerWindowHandle, string summary, string message, Exception exception) => Show(ownerWindowHandle, TaskDialogIcon.Warning, summary, message, null, exception);

        public void ShowWarningDialog(IntPtr ownerWindowHandle, string summary, string message, string additionalInfo) => Show(ownerWindowHandle, TaskDialogIcon.Warning, summary, message, additionalInfo, null);

        public void ShowWarningDialog(IntPtr ownerWindowHandle, string summary, string message, string additionalInfo, Exception exception) => Show(ownerWindowHandle, TaskDialogIcon.Warning, summary, message, additionalInfo, exception);

        public void ShowWarningDialog(IntPtr ownerWindowHandle, IMessageDisplayInfo info) => Show(ownerWindowHandle, TaskDialogIcon.Warning, info);

        public void ShowWarningDialog(string summary, string message) => ShowWarningDialog(IntPtr.Zero, summary, message);

        public void ShowWarningDialog(string summary, string message, Exception exception) => ShowWarningDialog(IntPtr.Zero, summary, message, exception);

        public void ShowWarningDialog(string summary, string message, string additionalInfo) => ShowWarningDialog(IntPtr.Zero, summary, message, additionalInfo);

        public void ShowWarningDialog(string summary, string message, string additionalInfo, Exception exception) => ShowWarningDialog(IntPtr.Zero, summary, message, additionalInfo, exception);

        public void ShowWarningDialog(IMessageDisplayInfo info) => ShowWarningDialog(IntPtr.Zero, info);

        private void Show(IntPtr ownerWindowHandle, TaskDialogIcon icon, IMessageDisplayInfo info)
        {
            // A null info is rejected here, before any of its properties is read.
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            Show(ownerWindowHandle, icon, info.Summary, info.Message, info.AdditionalInfo, info.Exception);
        }

        /// <summary>
        /// A zero owner handle and the missing title are left to the task dialog service.
        /// </summary>
        private void Show(IntPtr ownerWindowHandle, TaskDialogIcon icon, string summary, string message, string additionalInfo, Exception exception)
        {
            // Example: message "Save failed" with additionalInfo "Disk full" gives "Save failed",
            // a blank line, then "Disk full". A null, empty or whitespace-only additionalInfo is
            // dropped, and the message is used alone.
            string content = additionalInfo.IsNullOrWhiteSpace() ? message : message + Environment.NewLine + Environment.NewLine + additionalInfo;

            // exception?.ToString() puts the exception's type, message and stack trace into the
            // expanded part; a null exception leaves it null. Close is passed both as the only
            // common button and as the default button.
            taskDialogService.Show(ownerWindowHandle, null, icon, summary, content, exception?.ToString(), new[] { TaskDialogCommonButton.Close }, TaskDialogCommonButton.Close);
        }
    }
}
