/*
 * Defines an attached boolean property that, once true on a TextBox, selects all of its text
 * whenever it gets focus. The change callback adds or removes a shared static GotFocus handler as
 * the value flips. WPF runs that callback only when the value actually changes, so setting true
 * twice adds the handler once. Elements other than TextBox accept the value but nothing happens.
 */
using System.Windows;
using System.Windows.Controls;

namespace Fentedor.Revit.Windows.Controls
{
    public static class TextBoxAssist
    {
        public static readonly DependencyProperty SelectAllOnFocusProperty =
            DependencyProperty.RegisterAttached("SelectAllOnFocus",
                                                typeof(bool),
                                                typeof(TextBoxAssist),
                                                new FrameworkPropertyMetadata(false,
                                                                              FrameworkPropertyMetadataOptions.AffectsRender,
                                                                              OnSelectAllOnFocusPropertyChanged));

        public static bool GetSelectAllOnFocus(DependencyObject element)
        {
            return (bool)element.GetValue(SelectAllOnFocusProperty);
        }

        public static void SetSelectAllOnFocus(DependencyObject element, bool value)
        {
            element.SetValue(SelectAllOnFocusProperty, value);
        }

        /// <summary>
        /// A false value removes the handler, since the same static method is both added and
        /// removed.
        /// </summary>
        private static void OnSelectAllOnFocusPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TextBox textbox = d as TextBox;

            if (textbox != null && e.NewValue is bool)
            {
                if ((bool)e.NewValue)
                {
                    textbox.GotFocus += OnTextBoxGotFocus;
                }
                else
                {
                    textbox.GotFocus -= OnTextBoxGotFocus;
                }
            }
        }

        /// <summary>
        /// The cast guards against use on a sender that is not a TextBox.
        /// </summary>
        private static void OnTextBoxGotFocus(object sender, RoutedEventArgs e)
        {
            TextBox textbox = sender as TextBox;

            if (textbox != null)
            {
                textbox.SelectAll();
            }
        }
    }
}
