/*
 * Declares how callers ask for error and warning dialogs built from a summary, a message and,
 * optionally, additional text, an exception or both. Each kind has ten void overloads. Five take
 * an owner window handle and five do not, and in each group of five the last takes an
 * IMessageDisplayInfo carrying the same four values.
 */
using System;

namespace Fentedor.Revit.Windows.Dialogs
{
    public interface IErrorDialogService
    {
        void ShowErrorDialog(
            IntPtr ownerWindowHandle,
            string summary,
            string message);

        /// <summary>
        /// Passing a bare null as the fourth argument does not compile, because it fits both this
        /// Exception overload and the string additionalInfo one; cast the null to pick one.
        /// </summary>
        void ShowErrorDialog(
            IntPtr ownerWindowHandle,
            string summary,
            string message,
            Exception exception);

        void ShowErrorDialog(
            IntPtr ownerWindowHandle,
            string summary,
            string message,
            string additionalInfo);

        void ShowErrorDialog(
            IntPtr ownerWindowHandle,
            string summary,
            string message,
            string additionalInfo,
            Exception exception);

        /// <summary>
        /// Takes the summary, message, additional text and exception bundled in one object instead
        /// of as separate arguments.
        /// </summary>
        void ShowErrorDialog(
            IntPtr ownerWindowHandle,
            IMessageDisplayInfo info);

        /// <summary>
        /// Same shapes as the handle-taking overloads, with the owner handle left out.
        /// </summary>
        void ShowErrorDialog(
            string summary,
            string message);

        void ShowErrorDialog(
            string summary,
            string message,
            Exception exception);

        void ShowErrorDialog(
            string summary,
            string message,
            string additionalInfo);

        void ShowErrorDialog(
            string summary,
            string message,
            string additionalInfo,
            Exception exception);

        void ShowErrorDialog(IMessageDisplayInfo info);

        /// <summary>
        /// Warning overloads mirror the error overloads argument for argument, including the
        /// bare-null ambiguity.
        /// </summary>
        void ShowWarningDialog(
            IntPtr ownerWindowHandle,
            string summary,
            string message);

        void ShowWarningDialog(
            IntPtr ownerWindowHandle,
            string summary,
            string message,
            Exception exception);

        void ShowWarningDialog(
            IntPtr ownerWindowHandle,
            string summary,
            string message,
            string additionalInfo);

        void ShowWarningDialog(
            IntPtr ownerWindowHandle,
            string summary,
            string message,
            string additionalInfo,
            Exception exception);

        void ShowWarningDialog(
            IntPtr ownerWindowHandle,
            IMessageDisplayInfo info);

        void ShowWarningDialog(
            string summary,
            string message);

        void ShowWarningDialog(
            string summary,
            string message,
            Exception exception);

        void ShowWarningDialog(
            string summary,
            string message,
            string additionalInfo);

        void ShowWarningDialog(
            string summary,
            string message,
            string additionalInfo,
            Exception exception);

        void ShowWarningDialog(IMessageDisplayInfo info);
    }
}
