/*
 * Binding converter that subtracts the fixed SubstructedValue from a numeric bound value and
 * returns DefaultValue when the value can't be read as a number; converting back is not supported.
 */
using System;
using System.Windows.Data;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    public class DoubleSubtractionConverter : IValueConverter
    {
        public double SubstructedValue { get; set; }

        public double DefaultValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (TryParseToDouble(value, out double parsed))
                return parsed - SubstructedValue;
            return DefaultValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
           System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }



        /// <summary>
        /// Accepts only double, int and string input, and strings are parsed with the current
        /// culture: where the decimal separator is a period, "12.5" minus a SubstructedValue of 2.5
        /// gives 10. Other numeric types, such as long or float, count as unreadable.
        /// </summary>
        private static bool TryParseToDouble(object arg, out double parsed)
        {
            switch (arg)
            {
                case double d:
                    parsed = d;
                    return true;
                case int i:
                    parsed = i;
                    return true;
                case string s:
                    return double.TryParse(s, out parsed);
                default:
                    parsed = 0;
                    return false;
            }
        }
    }
}
