using System;
using System.Globalization;
using System.Windows.Data;
using Melnotro.ImpedanceCalculator;
using Melnotro.LayerStackManager.UI.TraceLineImages;

namespace Melnotro.LayerStackManager.UI.Converters;

/// <summary>
/// Draws a transmission line's picture (its traces, dielectrics and references) from its
/// configuration; any other input gives null.
/// </summary>
public class TLImageConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
        value is TLConfig tlConfig ? new TLImageGenerator().Generate(tlConfig) : null;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
        throw new NotSupportedException();
}
