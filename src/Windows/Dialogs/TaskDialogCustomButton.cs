using System;

namespace Fentedor.Revit.Windows.Dialogs
{
    /// <summary>
    /// A command link of a task dialog: the text of the link and an optional note shown beneath it.
    /// </summary>
    public class TaskDialogCustomButton
    {
        public TaskDialogCustomButton(string text, string note = null)
        {
            Text = text ?? throw new ArgumentNullException(nameof(text));
            Note = note;
        }

        public string Text { get; }

        public string Note { get; }
    }
}
