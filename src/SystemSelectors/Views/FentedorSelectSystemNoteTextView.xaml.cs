/*
 * Fills a TextBlock for the ISelectSystemNote in the DataContext. It adds an optional bold, black
 * "Name: " prefix followed by the note's value. Both parts are one-way bindings, so later changes
 * to Name or Value update the text without a rebuild. The inlines are rebuilt on every DataContext
 * change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using Fentedor.Revit.SystemSelectors.Model;

namespace Fentedor.Revit.SystemSelectors.Views
{
    /// <summary>
    /// Interaction logic for FentedorSelectSystemNoteTextView
    /// </summary>
    public partial class FentedorSelectSystemNoteTextView : UserControl
    {
        public FentedorSelectSystemNoteTextView()
        {
            this.InitializeComponent();
            this.DataContextChanged += this.OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.UpdateNoteText();
        }

        private void UpdateNoteText()
        {
            // Clearing first stops the runs from a previous note from piling up. A context that is
            // not a note leaves the block empty.
            this.NoteTextBlock.Inlines.Clear();

            if (!(this.DataContext is ISelectSystemNote note))
            {
                return;
            }

            // ShouldDisplayName is read only during this rebuild. A later change to it shows up
            // only after the DataContext changes again.
            if (note.ShouldDisplayName())
            {
                var runName = new Run
                {
                    Foreground = Brushes.Black,
                    FontWeight = FontWeights.SemiBold
                };

                // The binding path resolves against the inherited DataContext, which is the note.
                // For example, a Name of "Fire" displays as "Fire: ".
                runName.SetBinding(Run.TextProperty, new Binding("Name")
                {
                    Mode = BindingMode.OneWay,
                    StringFormat = "{0}: "
                });
                this.NoteTextBlock.Inlines.Add(new Bold(runName));
            }

            var runValue = new Run();

            runValue.SetBinding(Run.TextProperty, new Binding("Value")
            {
                Mode = BindingMode.OneWay
            });
            this.NoteTextBlock.Inlines.Add(runValue);
        }
    }
}
