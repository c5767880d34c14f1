/*
 * Upper-cases a bound string using the current culture's rules; non-string values, null and the
 * empty string all become an empty string. Converting back is not implemented.
 */
using System;
using System.Windows.Data;

namespace Melnotro.ProjectDialogs.UI.Converters;

public class ToUpperCaseConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value is string stringValue
            && stringValue.Length > 0)
        { 
            return stringValue.ToUpper();
        }

        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
