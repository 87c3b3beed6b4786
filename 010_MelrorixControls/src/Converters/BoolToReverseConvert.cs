using System;
using System.Globalization;
using System.Windows.Data;

namespace Melrorix.Controls.Converters
{
    /// <summary>
    /// Turns true into false and false into true (IsBusy to IsEnabled).
    /// </summary>
    public class BoolToReverseConvert : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool && (bool)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool && (bool)value);
        }
    }
}
