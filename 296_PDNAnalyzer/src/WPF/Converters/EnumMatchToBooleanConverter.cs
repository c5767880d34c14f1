/*
 * Lets a WPF binding treat a value as a boolean by comparing its text, ignoring case, against the
 * converter parameter, and turns a true result back into the enum member named by the parameter. A
 * null value or parameter gives false going forward and null going back.
 */
using System;
using System.Windows.Data;

namespace PDNAnalyzer.WPF.Converters
{
    [ValueConversion(typeof(object), typeof(string))]
    public class EnumMatchToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return false;
            }

            // Both sides are compared as text, so the parameter can be the member name, e.g. value
            // Resistor and parameter "resistor" give true.
            var sourceValue = value.ToString();
            var targetValue = parameter.ToString();
            return sourceValue.Equals(targetValue, StringComparison.InvariantCultureIgnoreCase);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return null;
            }

            // The cast assumes the target side always sends back a bool.
            bool result = (bool)value;
            var targetValue = parameter.ToString();
            if (result)
            {
                // Parses the parameter text as a member of the binding's target enum type; only
                // the true case yields a value.
                return Enum.Parse(targetType, targetValue);
            }
            else
            {
                return null;
            }
        }
    }
}
