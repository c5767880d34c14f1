/*
 * One-way converter that inserts the bound value into a composite format string passed as the
 * converter parameter.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters;

[ValueConversion(typeof(string), typeof(string))]
public sealed class StringFormatConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (parameter == null || value == null)
        {
            return null;
        }

        // For example, parameter "{0} pcs" with value 5 gives "5 pcs". A null value or a null
        // parameter yields null.
        return string.Format(parameter.ToString(), value);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // This converter only works one-way, from source to target.
        throw new NotSupportedException();
    }
}
