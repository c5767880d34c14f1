/*
 * Packs all multibinding values into one object array and returns a shallow copy, so the caller
 * gets an array separate from the one WPF passed in. Converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace PDNAnalyzer.UI.Converters
{
    public class MultiObjectsToCommandParametersConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return values.Clone();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
