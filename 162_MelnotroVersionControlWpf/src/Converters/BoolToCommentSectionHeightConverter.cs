/*
 * Turns a bool into the height of a comment section: 125 when true and 0 when false, given as a
 * GridLength or as a double to match the binding target.
 */
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.VersionControl.Wpf.Converters;

public class BoolToCommentSectionHeightConverter : IValueConverter
{
    /// <summary>
    /// The value is cast straight to bool, so null or a non-bool input throws InvalidCastException.
    /// For a GridLength target it returns a pixel GridLength; for any other target it returns a
    /// boxed double.
    /// </summary>
    public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture) => targetType == typeof(System.Windows.GridLength) ? (object)new System.Windows.GridLength((bool)value ? 125 : 0) : (bool)value ? 125.0 : 0.0;

    public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
    {
        // Writing back is not supported, so a two-way binding that pushes a value through this
        // converter throws.
        throw new System.NotSupportedException();
    }
}
