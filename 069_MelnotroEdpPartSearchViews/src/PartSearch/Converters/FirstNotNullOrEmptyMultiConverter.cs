/*
 * WPF multi-value converter that returns the text of the first bound value that is not null, not
 * UnsetValue and not empty, or an empty string when there is none.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters
{
    public class FirstNotNullOrEmptyMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// UnsetValue is skipped because it stands for a binding that has produced no value; e.g.
        /// the values null, "" and "A" give "A".
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null)
            {
                return string.Empty;
            }

            foreach (var value in values)
            {
                if (value != null &&
                    value != DependencyProperty.UnsetValue &&
                    !string.IsNullOrEmpty(value.ToString()))
                {
                    return value.ToString();
                }
            }

            return string.Empty;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
