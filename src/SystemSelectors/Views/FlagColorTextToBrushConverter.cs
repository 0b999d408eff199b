/*
 * A one-way WPF converter that turns the flag words "GREEN", "YELLOW" and "RED" into solid
 * brushes. Any other input, including null or a non-string, gives a transparent brush. ConvertBack
 * throws, so this converter suits only one-way bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Fentedor.Revit.SystemSelectors.Views
{
    public class FlagColorTextToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var colorText = value as string;
            if (colorText != null)
            {
                // The match is exact and case-sensitive, so "green" falls through to transparent.
                // A new brush is created on each call.
                switch (colorText)
                {
                    case "GREEN":
                        return new SolidColorBrush(Color.FromRgb(0x00, 0x80, 0x00));
                    case "YELLOW":
                        return new SolidColorBrush(Color.FromRgb(0xFF, 0xA5, 0x00));
                    case "RED":
                        return new SolidColorBrush(Color.FromRgb(0xFF, 0x00, 0x00));
                }
            }

            return Brushes.Transparent;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
