/*
 * Translates the many Show overloads into one TaskDialogOptions object and shows it through
 * TaskDialogInterop. The overloads that take separate parts fall into three groups: without owner
 * or title, with both, and with a title only. Each fills the parts it lacks with IntPtr.Zero, null
 * or TaskDialogCommonButton.None and calls the ten-argument Show. That method builds the options
 * and hands them, with the owner handle, to Show(TaskDialogOptions, IntPtr), where the owner and
 * title fallbacks are applied just before the dialog is shown. ToVistaIcon and ToVistaButton
 * translate this program's enums into the library's.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using TaskDialogInterop;

using Fentedor.Revit.Windows.Context;

namespace Fentedor.Revit.Windows.Dialogs
{
    /// <summary>
    /// Shows task dialogs through TaskDialogInterop. Every overload ends in the fullest one; a
    /// missing title is the application's default window title and a missing owner is the
    /// application's main window.
    /// </summary>
    public class TaskDialogService : ITaskDialogService
    {
        /// <summary>
        /// Source of both fallbacks: the main window handle used when no owner is given, and the
        /// default title used when the title is null or empty.
        /// </summary>
        private readonly IWindowsApplicationContext applicationContext;

        public TaskDialogService(IWindowsApplicationContext applicationContext)
        {
            this.applicationContext = applicationContext ?? throw new ArgumentNullException(nameof(applicationContext));
        }

        /// <summary>
        /// Overloads in this group take neither owner nor title and pass IntPtr.Zero and null, so
        /// both fallbacks apply. The overloads returning void offer no choices, so they drop the
        /// result. With no links and no buttons, the full Show still adds a Close button.
        /// </summary>
        public void Show(
            TaskDialogIcon mainIcon,
            string mainInstruction) => Show(IntPtr.Zero, null, mainIcon, mainInstruction, null, null, null, null, null, TaskDialogCommonButton.None);

        public void Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content) => Show(IntPtr.Zero, null, mainIcon, mainInstruction, content, null, null, null, null, TaskDialogCommonButton.None);

        /// <summary>
        /// Command links without a default link; the full Show then sets no default command button
        /// index.
        /// </summary>
        public TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks) => Show(IntPtr.Zero, null, mainIcon, mainInstruction, content, null, commandLinks, null, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink) => Show(IntPtr.Zero, null, mainIcon, mainInstruction, content, null, commandLinks, defaultCommandLink, null, TaskDialogCommonButton.None);

        /// <summary>
        /// Common buttons only. The buttons are OR-ed into one flags value and defaultButton is
        /// converted separately, so a default that is not among the buttons is still passed on as
        /// it is.
        /// </summary>
        public TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton) => Show(IntPtr.Zero, null, mainIcon, mainInstruction, content, null, null, null, buttons, defaultButton);

        public void Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation) => Show(IntPtr.Zero, null, mainIcon, mainInstruction, content, expandedInformation, null, null, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks) => Show(IntPtr.Zero, null, mainIcon, mainInstruction, content, expandedInformation, commandLinks, null, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink) => Show(IntPtr.Zero, null, mainIcon, mainInstruction, content, expandedInformation, commandLinks, defaultCommandLink, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton) => Show(IntPtr.Zero, null, mainIcon, mainInstruction, content, expandedInformation, null, null, buttons, defaultButton);

        /// <summary>
        /// The widest overload without owner or title: command links and common buttons are shown
        /// together, each with its own default.
        /// </summary>
        public TaskDialogResult Show(
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton) => Show(IntPtr.Zero, null, mainIcon, mainInstruction, content, expandedInformation, commandLinks, defaultCommandLink, buttons, defaultButton);

        /// <summary>
        /// This group passes the caller's owner handle and title through. A zero handle, or a null
        /// or empty title, still falls back exactly as in the overloads without an owner.
        /// </summary>
        public void Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction) => Show(ownerWindowHandle, title, mainIcon, mainInstruction, null, null, null, null, null, TaskDialogCommonButton.None);

        public void Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content) => Show(ownerWindowHandle, title, mainIcon, mainInstruction, content, null, null, null, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks) => Show(ownerWindowHandle, title, mainIcon, mainInstruction, content, null, commandLinks, null, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink) => Show(ownerWindowHandle, title, mainIcon, mainInstruction, content, null, commandLinks, defaultCommandLink, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton) => Show(ownerWindowHandle, title, mainIcon, mainInstruction, content, null, null, null, buttons, defaultButton);

        public void Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation) => Show(ownerWindowHandle, title, mainIcon, mainInstruction, content, expandedInformation, null, null, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks) => Show(ownerWindowHandle, title, mainIcon, mainInstruction, content, expandedInformation, commandLinks, null, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink) => Show(ownerWindowHandle, title, mainIcon, mainInstruction, content, expandedInformation, commandLinks, defaultCommandLink, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton) => Show(ownerWindowHandle, title, mainIcon, mainInstruction, content, expandedInformation, null, null, buttons, defaultButton);

        /// <summary>
        /// Title-only group: the owner is always IntPtr.Zero here, so the owner fallback in
        /// Show(TaskDialogOptions, IntPtr) decides the owner.
        /// </summary>
        public void Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction) => Show(IntPtr.Zero, title, mainIcon, mainInstruction, null, null, null, null, null, TaskDialogCommonButton.None);

        public void Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content) => Show(IntPtr.Zero, title, mainIcon, mainInstruction, content, null, null, null, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks) => Show(IntPtr.Zero, title, mainIcon, mainInstruction, content, null, commandLinks, null, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink) => Show(IntPtr.Zero, title, mainIcon, mainInstruction, content, null, commandLinks, defaultCommandLink, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton) => Show(IntPtr.Zero, title, mainIcon, mainInstruction, content, null, null, null, buttons, defaultButton);

        public void Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation) => Show(IntPtr.Zero, title, mainIcon, mainInstruction, content, expandedInformation, null, null, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks) => Show(IntPtr.Zero, title, mainIcon, mainInstruction, content, expandedInformation, commandLinks, null, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink) => Show(IntPtr.Zero, title, mainIcon, mainInstruction, content, expandedInformation, commandLinks, defaultCommandLink, null, TaskDialogCommonButton.None);

        public TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton) => Show(IntPtr.Zero, title, mainIcon, mainInstruction, content, expandedInformation, null, null, buttons, defaultButton);

        /// <summary>
        /// Identical to the full overload called with a zero owner handle.
        /// </summary>
        public TaskDialogResult Show(
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton) => Show(IntPtr.Zero, title, mainIcon, mainInstruction, content, expandedInformation, commandLinks, defaultCommandLink, buttons, defaultButton);

        /// <summary>
        /// A null commandLinks or a null buttons sequence is treated as empty, and a null default
        /// link or a None default button sets no default.
        /// </summary>
        public TaskDialogResult Show(
            IntPtr ownerWindowHandle,
            string title,
            TaskDialogIcon mainIcon,
            string mainInstruction,
            string content,
            string expandedInformation,
            IEnumerable<TaskDialogCustomButton> commandLinks,
            TaskDialogCustomButton defaultCommandLink,
            IEnumerable<TaskDialogCommonButton> buttons,
            TaskDialogCommonButton defaultButton)
        {
            // The links are copied into a list once, so the sequence is enumerated a single time
            // and can then be searched for the default link's index.
            List<TaskDialogCustomButton> links = commandLinks?.ToList() ?? new List<TaskDialogCustomButton>();
            // IndexOf compares by reference, because TaskDialogCustomButton does not override
            // Equals, so the default must be one of the instances passed in commandLinks. A
            // different instance with the same text gives -1, which becomes a null
            // DefaultCommandButtonIndex, so no link is the default.
            int defaultLinkIndex = defaultCommandLink == null ? -1 : links.IndexOf(defaultCommandLink);

            // Each link's note is appended after a newline, and a link with a null or empty note
            // shows its text alone. For example, Text "Save" and Note "Keeps changes" give
            // "Save\nKeeps changes". The common buttons are OR-ed together starting from None, so
            // {Yes, No} becomes Yes | No, and a null sequence leaves None, which the check below
            // replaces with Close.
            var options = new TaskDialogOptions
            {
                Title = title,
                MainIcon = ToVistaIcon(mainIcon),
                MainInstruction = mainInstruction,
                Content = content,
                ExpandedInfo = expandedInformation,
                CommandButtons = links.Select(x => x.Note.IsNullOrEmpty() ? x.Text : x.Text + "\n" + x.Note).ToArray(),
                DefaultCommandButtonIndex = defaultLinkIndex < 0 ? (int?)null : defaultLinkIndex,
                CommonButtons = (buttons ?? Enumerable.Empty<TaskDialogCommonButton>()).Aggregate(VistaTaskDialogCommonButtons.None, (all, x) => all | ToVistaButton(x)),
                DefaultCommonButton = ToVistaButton(defaultButton),
            };

            // Without any button the dialog could only be closed from its title bar.
            if (options.CommandButtons.Length == 0 && options.CommonButtons == VistaTaskDialogCommonButtons.None)
                options.CommonButtons = VistaTaskDialogCommonButtons.Close;

            // The handle is handed on rather than set here, so the owner rules live only in
            // Show(TaskDialogOptions, IntPtr).
            return Show(options, ownerWindowHandle);
        }

        /// <summary>
        /// Keeps whatever OwnerHandle the options already carry and falls back to the main window
        /// only when that handle is zero.
        /// </summary>
        public TaskDialogResult Show(TaskDialogOptions options) => Show(options, IntPtr.Zero);

        public TaskDialogResult Show(TaskDialogOptions options, IntPtr ownerWindowHandle)
        {
            if (options == null)
                throw new ArgumentNullException(nameof(options));

            // An explicit non-zero handle overrides any OwnerHandle already on the options. A zero
            // handle keeps an existing owner, and the main window is used only when both are zero.
            if (ownerWindowHandle != IntPtr.Zero)
                options.OwnerHandle = ownerWindowHandle;
            else if (options.OwnerHandle == IntPtr.Zero)
                options.OwnerHandle = applicationContext.GetMainWindowHandle();

            // Only a null or empty title is replaced; a title of whitespace is kept. The options
            // are changed in place, so a caller that reuses the same object keeps the owner and
            // title set here.
            if (options.Title.IsNullOrEmpty())
                options.Title = applicationContext.DefaultWindowTitle;

            // The library's result is returned unchanged, so every TaskDialogResult-returning
            // overload above yields exactly this value.
            return TaskDialog.Show(options);
        }

        /// <summary>
        /// Maps this program's icon enum onto the library's enum, one value to one value.
        /// </summary>
        private static VistaTaskDialogIcon ToVistaIcon(TaskDialogIcon icon)
        {
            switch (icon)
            {
                case TaskDialogIcon.Shield: return VistaTaskDialogIcon.Shield;
                case TaskDialogIcon.Information: return VistaTaskDialogIcon.Information;
                case TaskDialogIcon.Error: return VistaTaskDialogIcon.Error;
                case TaskDialogIcon.Warning: return VistaTaskDialogIcon.Warning;
                // Any value not listed, TaskDialogIcon.None included, maps to
                // VistaTaskDialogIcon.None.
                default: return VistaTaskDialogIcon.None;
            }
        }

        /// <summary>
        /// Converts a single button, so the caller can OR the results into one flags value.
        /// </summary>
        private static VistaTaskDialogCommonButtons ToVistaButton(TaskDialogCommonButton button)
        {
            switch (button)
            {
                case TaskDialogCommonButton.Ok: return VistaTaskDialogCommonButtons.OK;
                case TaskDialogCommonButton.Yes: return VistaTaskDialogCommonButtons.Yes;
                case TaskDialogCommonButton.No: return VistaTaskDialogCommonButtons.No;
                case TaskDialogCommonButton.Cancel: return VistaTaskDialogCommonButtons.Cancel;
                case TaskDialogCommonButton.Retry: return VistaTaskDialogCommonButtons.Retry;
                case TaskDialogCommonButton.Close: return VistaTaskDialogCommonButtons.Close;
                // Any value not listed, None included, maps to None and adds no button when OR-ed
                // into the set.
                default: return VistaTaskDialogCommonButtons.None;
            }
        }
    }
}
