using System;
using System.Globalization;
using System.Windows.Data;
using Melnotro.Data.Dimensional;

namespace Melnotro.MaterialLibrary.Converters
{
    /// <summary>
    /// The temperature unit that goes with a length unit: Celsius with metric lengths, Fahrenheit
    /// with mils and inches; the unit's id (as an int), or null for anything else.
    /// </summary>
    public class LengthUnitIdToTemperatureIdConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is LengthUnit unit))
                return null;
            return unit == LengthUnit.Mil || unit == LengthUnit.Inch ? (int)TemperatureUnit.Fahrenheit : (int)TemperatureUnit.Celsius;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
