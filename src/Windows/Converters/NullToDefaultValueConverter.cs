using System;
using System.Globalization;
using System.Windows.Data;

namespace Fentedor.Revit.Windows.Converters
{
    /// <summary>
    /// Shows <see cref="DefaultValue"/> in place of a null value; converting back turns the default
    /// value into null again.
    /// </summary>
    public class NullToDefaultValueConverter : IValueConverter
    {
        public object DefaultValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value ?? DefaultValue;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Equals(value, DefaultValue) ? null : value;
    }
}
