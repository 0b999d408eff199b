/*
 * Turns a collection of composition item view models into a wrapping TextBlock, one line per item,
 * for one-way display through a binding. Any other value converts to null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using Fentedor.Revit.SystemSelectors.ViewModels;

namespace Fentedor.Revit.SystemSelectors.Views
{
    internal class SystemCompositionItemValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is IEnumerable<SystemCompositionItemValueViewModel> collection)
            {
                var textBlock = new Span();

                foreach (var item in collection)
                {
                    // Add value and note to span
                    if (textBlock.Inlines.Count > 0)
                    {
                        textBlock.Inlines.Add(new Run(" plus"));
                        textBlock.Inlines.Add(new LineBreak());
                    }

                    var valueRun = new Run() { DataContext = item };
                    var valueBinding = new Binding("Value") { Mode = BindingMode.OneWay };
                    valueRun.SetBinding(Run.TextProperty, valueBinding);

                    textBlock.Inlines.Add(valueRun);

                    // The note is checked once, at conversion time. The runs bind one-way to each
                    // item, so later edits to Value or Note show up, but a note that is filled in
                    // afterwards gets no run.
                    if (!item.Note.IsNullOrWhiteSpace())
                    {
                        var noteRun = new Run() { DataContext = item };
                        var noteBinding = new Binding("Note") { Mode = BindingMode.OneWay, StringFormat = " ({0})" };
                        noteRun.SetBinding(Run.TextProperty, noteBinding);

                        textBlock.Inlines.Add(new Italic(noteRun));
                    }
                }

                return new TextBlock(textBlock) { TextWrapping = System.Windows.TextWrapping.Wrap };
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
