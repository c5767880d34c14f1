/*
 * Maps a ViewMode to an integer, such as a tab index, and back for WPF binding. SelectPinConfig,
 * whose value is 0, is used when the bound value is null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using TaskingPinMapper.Model;

namespace TaskingPinMapper.Source_Code.Converters
{
    public class TabItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing a boxed ViewMode to int works because int is its underlying type.
            return value == null ? (int)ViewMode.SelectPinConfig : (int)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value == null ? TaskingPinMapper.Model.ViewMode.SelectPinConfig : (ViewMode)value;
        }
    }
}
