using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.Data.Dimensional.Wpf.Converters
{
    /// <summary>
    /// Shows a measured value as text and reads text back. A DimUnitId parameter names the unit:
    /// the value is shown in it, rounded, and a bare number typed back is in it. Without one the
    /// current preferences decide. Text that does not read leaves the source unchanged.
    /// </summary>
    public class DimValueToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is IDimValue dimValue))
            {
                return value?.ToString();
            }

            if (parameter is DimUnitId unit)
            {
                return dimValue.ConvertTo(unit).ToString(culture, DimPreferences.CreateAsIsUnitAutoPrecisionPreferences(), false);
            }

            return dimValue.ToString(culture, DimPreferences.Current, false);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is string text))
            {
                return DependencyProperty.UnsetValue;
            }

            var parsed = parameter is DimUnitId unit
                ? DimValue.TryParse(text, culture, DimPreferences.Current, unit, out var dimValue)
                : DimValue.TryParse(text, out dimValue);
            return parsed ? (object)dimValue : DependencyProperty.UnsetValue;
        }
    }
}
