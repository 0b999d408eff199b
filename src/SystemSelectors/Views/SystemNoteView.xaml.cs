/*
 * Renders a note view model as a bold heading followed by the note text, rebuilding the inlines on
 * every DataContext change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Fentedor.Revit.SystemSelectors.ViewModels;

namespace Fentedor.Revit.SystemSelectors.Views
{
    /// <summary>
    /// Interaction logic for SystemNoteView.xaml
    /// </summary>
    public partial class SystemNoteView : UserControl
    {
        #region Constructors

        public SystemNoteView()
        {
            InitializeComponent();

            DataContextChanged += OnDataContextChanged;
        }

        #endregion


        #region Private Methods

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateNoteText();
        }

        private void UpdateNoteText()
        {
            // Cleared first so that a new DataContext doesn't append to the old text. A
            // DataContext that isn't a note view model leaves the block empty.
            NoteTextBlock.Inlines.Clear();

            if (DataContext is SystemNoteViewModel viewModel)
            {
                // The runs carry no DataContext of their own and bind through the one they
                // inherit. For example, heading "Warning" and note "Check" show a bold "Warning: "
                // followed by "Check". A blank heading drops the bold run, and that choice is
                // revisited only on the next DataContext change.
                if (!viewModel.Heading.IsNullOrWhiteSpace())
                {
                    var runHeader = new Run();

                    var headerBinding = new Binding("Heading") { Mode = BindingMode.OneWay, StringFormat = "{0}: " };
                    runHeader.SetBinding(Run.TextProperty, headerBinding);

                    NoteTextBlock.Inlines.Add(new Bold(runHeader));
                }

                var runNote = new Run();
                runNote.SetBinding(Run.TextProperty, new Binding("Note") { Mode = BindingMode.OneWay });
                NoteTextBlock.Inlines.Add(runNote);
            }
        }

        #endregion
    }
}
