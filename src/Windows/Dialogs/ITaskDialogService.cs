/*
 * Declares a contract for showing task dialogs built from an icon, a main instruction, and
 * optional content, expanded information, command links and common buttons. The overloads come in
 * three sets with the same optional shapes: no title or owner, title only, and owner window handle
 * plus title. Two more take a prepared TaskDialogOptions. Overloads that offer no choices return
 * void, while those taking links or buttons return a TaskDialogResult. TaskDialogIcon and
 * TaskDialogCommonButton resolve to this namespace's own enums, because C# finds types in the
 * enclosing namespace before those imported by a using directive.
 */
using System;
using System.Collections.Generic;

using TaskDialogInterop;

namespace Fentedor.Revit.Windows.Dialogs
{
    public interface ITaskDialogService
    {
        /// <summary>
        /// Smallest form, with only an icon and a main instruction; since no buttons or links are
        /// offered, it returns nothing.
        /// </summary>
        void Show(
            TaskDialogIcon mainIcon,
            string mainInstruction);

        void Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content);

        /// <summary>
        /// Command links use the library's TaskDialogCustomButton, while common buttons use this
        /// namespace's enum; offering either makes the call return a TaskDialogResult.
        /// </summary>
        TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks);

        /// <summary>
        /// Adds the command link to preselect, passed as a separate value after the sequence.
        /// </summary>
        TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink);

        /// <summary>
        /// Common buttons with the one to preselect; because the default is an enum and not a
        /// reference, an unset value passes TaskDialogCommonButton.None (0) and never null.
        /// </summary>
        TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton);

        /// <summary>
        /// Adds expandedInformation, the text for the dialog's expandable section. A bare null as
        /// the fourth argument is ambiguous between this overload and the command-link one, so the
        /// null must be cast to string or to the button sequence type.
        /// </summary>
        void Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation);

        TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks);

        TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink);

        /// <summary>
        /// Expanded text together with common buttons and their default; like the other
        /// button-taking forms it returns a result.
        /// </summary>
        TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton);

        /// <summary>
        /// Fullest untitled form, taking both command links and common buttons, each with its own
        /// default.
        /// </summary>
        TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton);

        /// <summary>
        /// Owner-handle set: the same shapes as the untitled overloads, preceded by the owner
        /// window handle and the dialog title.
        /// </summary>
        void Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction);

        void Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content);

        TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks);

        TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink);

        TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton);

        void Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation);

        TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks);

        TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink);

        TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton);

        /// <summary>
        /// Fullest owned form; every other owned overload takes a subset of these ten arguments in
        /// the same order.
        /// </summary>
        TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton);

        /// <summary>
        /// Title set: the same shapes again, with a title but no owner handle.
        /// </summary>
        void Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction);

        void Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content);

        TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks);

        TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink);

        TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton);

        void Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation);

        TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks);

        TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink);

        TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton);

        /// <summary>
        /// Fullest titled form, mirroring the owned one without the handle.
        /// </summary>
        TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton);

        /// <summary>
        /// Takes every setting in one library TaskDialogOptions object instead of separate
        /// arguments.
        /// </summary>
        TaskDialogResult Show(TaskDialogOptions options);

        /// <summary>
        /// Here the owner handle follows the options, unlike the other owned overloads, where it
        /// comes first.
        /// </summary>
        TaskDialogResult Show(TaskDialogOptions options, IntPtr ownerWindowHandle);
    }
}
