/*
 * Declares an attached boolean flag that XAML or code can set on any element, false by default.
 * This class only stores and reads the flag; nothing here reacts to it.
 */
using System.Windows;

namespace Fentedor.Revit.Windows.Controls
{
    public static class ButtonAssist
    {
        /// <summary>
        /// AffectsRender makes WPF re-render the element whenever the flag changes.
        /// </summary>
        public static readonly DependencyProperty SuppressDisabledAppearanceProperty =
            DependencyProperty.RegisterAttached("SuppressDisabledAppearance",
                                                typeof(bool),
                                                typeof(ButtonAssist),
                                                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Unboxes the stored value; element must not be null.
        /// </summary>
        public static bool GetSuppressDisabledAppearance(DependencyObject element)
        {
            return (bool)element.GetValue(SuppressDisabledAppearanceProperty);
        }

        public static void SetSuppressDisabledAppearance(DependencyObject element, bool value)
        {
            element.SetValue(SuppressDisabledAppearanceProperty, value);
        }
    }
}
