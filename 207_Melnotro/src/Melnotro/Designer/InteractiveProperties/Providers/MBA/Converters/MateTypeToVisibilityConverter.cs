/*
 * Maps a mate type to Visible or Collapsed by matching it against a pipe-separated list of mate
 * type names given as the parameter, for WPF bindings and for direct calls through IsVisible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using RT_MBA.Types;

namespace Melnotro.Designer.InteractiveProperties.Providers.MBA.Converters
{
    public class MateTypeToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A value that is not a TMBAMateType passes through unchanged, as does any value when
            // the parameter is null or empty.
            if (!(value is TMBAMateType))
                return value;
            
            TMBAMateType mateTypeValue = (TMBAMateType)value;
            var parameterValue = (string)parameter;
            if (!string.IsNullOrEmpty(parameterValue))
            {
                foreach (var mateType in parameterValue.Split('|'))
                {
                    TMBAMateType parsedMate;
                    // Each name is parsed ignoring case, so "mtauto|MTPARALLEL" works; names that
                    // do not parse are skipped.
                    if (Enum.TryParse(mateType, true, out parsedMate) && parsedMate == mateTypeValue)
                    {
                        return Visibility.Visible;
                    }
                }

                return Visibility.Collapsed;
            }

            return value;
        }

        /// <summary>
        /// Example: mtAuto with "mtAuto|mtConcentric" gives Visible, so true.
        /// </summary>
        public bool IsVisible(TMBAMateType mateType, string parameter)
        {
            return (Visibility)Convert(mateType, null, parameter, CultureInfo.InvariantCulture) == Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; UnsetValue tells WPF that no value comes back.
            return DependencyProperty.UnsetValue;
        }
    }
}
