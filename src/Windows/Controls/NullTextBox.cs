/*
 * Adds two dependency properties to TextBox, a text and a Style, both null by default. The static
 * constructor changes the default style key, so WPF looks up a theme style keyed by this type
 * instead of the plain TextBox style. The class itself only stores these values and never reads
 * them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Fentedor.Revit.Windows.Controls
{
    public class NullTextBox : TextBox
    {
        /// <summary>
        /// Default null, so nothing is set until a caller or style assigns text.
        /// </summary>
        public static readonly DependencyProperty NullTextProperty =
            DependencyProperty.Register("NullText",
                                        typeof(string),
                                        typeof(NullTextBox),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Holds a whole Style object rather than single brush or font values.
        /// </summary>
        public static readonly DependencyProperty NullTextStyleProperty =
            DependencyProperty.Register("NullTextStyle",
                                        typeof(Style),
                                        typeof(NullTextBox),
                                        new PropertyMetadata(null));

        /// <summary>
        /// Without this override, the control would keep using TextBox's default template.
        /// </summary>
        static NullTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NullTextBox),
                                                     new FrameworkPropertyMetadata(typeof(NullTextBox)));
        }

        public string NullText
        {
            get { return (string)GetValue(NullTextProperty); }
            set { SetValue(NullTextProperty, value); }
        }

        public Style NullTextStyle
        {
            get { return (Style)GetValue(NullTextStyleProperty); }
            set { SetValue(NullTextStyleProperty, value); }
        }
    }
}
