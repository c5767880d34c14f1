/*
 * Shows a TemperatureUnit as the display designator of the temperature unit whose UnitId equals
 * the enum's integer value.
 */
using Melnotro.Data.Dimensional;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace PDNAnalyzer.UI.Converters;

public class TemperatureTypeToStringConverter : IValueConverter
{
    /// <summary>
    /// Fetched once per converter instance from the repository's list for the temperature
    /// dimension.
    /// </summary>
    private readonly IReadOnlyList<IDimUnit> dimUnits = DimUnitRepository.UnitsByDimension[Dimension.Temperature];

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is TemperatureUnit temperatureUnit)
        {
#pragma warning disable CA1305 // Specify IFormatProvider
            // Returns null when no unit matches; non-TemperatureUnit input gives the empty string.
            return dimUnits.FirstOrDefault(dimUnit => dimUnit.Id.UnitId == (int)temperatureUnit)?.DisplayDesignator;
#pragma warning restore CA1305 // Specify IFormatProvider
        }

        return string.Empty;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
