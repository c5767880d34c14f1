/*
 * Converts a bool into a two-item index and back for WPF bindings: false maps to 0 and true to 1.
 */
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.ProjectDialogs.UI.Converters;

public class BoolToItemIndexConverter : IValueConverter
{
    private const int FalseIndex = 0;
    private const int TrueIndex = 1;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Any value that is not a bool throws instead of falling back to a default index.
        if (value is not bool parameterValue)
        {
            throw new ArgumentException(nameof(value));
        }

        return parameterValue ? TrueIndex : FalseIndex;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not int parameterValue)
        {
            throw new ArgumentException(nameof(value));
        }

        // Only the two index constants convert back; any other int, such as -1 or 2, throws
        // ArgumentOutOfRangeException.
        return parameterValue switch
        {
            FalseIndex => false,
            TrueIndex => true,
            _ => throw new ArgumentOutOfRangeException(nameof(value))
        };
    }
}
