/*
 * Radio-button converter for MeasurementSystem. The XAML parameter is a string parsed
 * case-insensitively into an enum member. It is compared with the bound value, and written back
 * only when checked.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.OptionsPages.Service.Converter;

public class UnitSystemToBooleanConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var system = (MeasurementSystem)value;
        Enum.TryParse<MeasurementSystem>((string)parameter, true, out var compare);

        return system == compare;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Unchecking a button must not overwrite the source; only the button being checked
        // supplies the new value.
        if ((bool)value == false)
            return Binding.DoNothing;

        Enum.TryParse<MeasurementSystem>((string)parameter, true, out var system);

        return system;
    }
}
