/*
 * Converts multi-line text into a single display line for one-way bindings by replacing line
 * breaks with spaces and trimming the ends.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.DesignReuse.UI.Views.Converters
{
    [ValueConversion(typeof(string), typeof(string))]
    public class OneLineStringConverter : IValueConverter
    {
        private const string Space = " ";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Non-strings, null and empty strings pass through unchanged. Example on Windows:
            // "a\r\nb\n" becomes "a b " and then trims to "a b".
            if (value is string stringValue && !string.IsNullOrEmpty(stringValue))
            {
                return stringValue
                    .Replace(Environment.NewLine, Space)
                    .Replace("\n", Space)
                    .Replace("\r", Space)
                    .Trim();
            }

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing leaves the source untouched, so edits never write back.
            return Binding.DoNothing;
        }
    }
}
