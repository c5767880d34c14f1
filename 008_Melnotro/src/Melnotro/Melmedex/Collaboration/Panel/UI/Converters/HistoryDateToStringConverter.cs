using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.Melmedex.Collaboration.Panel.UI.Converters
{
    /// <summary>
    /// A history entry's local time as text: the time alone for today, else the date with the time
    /// (in no file; written from the message view model's use).
    /// </summary>
    public class HistoryDateToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is DateTime date))
            {
                return null;
            }

            var format = culture ?? CultureInfo.CurrentCulture;
            return date.Date == DateTime.Today ? date.ToString("t", format) : date.ToString("g", format);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
            throw new NotSupportedException();
    }
}
