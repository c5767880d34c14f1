using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace ConstraintsManager.UI.Converters;

/// <summary>
/// Shows a board layer colour (a packed 0x00BBGGRR value, as the board gives it) as a brush.
/// </summary>
public sealed class UIntToBrushConverter : IValueConverter
{
    public static Color UintColorToDrawingColor(uint color)
    {
        return Color.FromRgb((byte)color, (byte)(color >> 8), (byte)(color >> 16));
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is uint color ? new SolidColorBrush(UintColorToDrawingColor(color)) : Binding.DoNothing;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
