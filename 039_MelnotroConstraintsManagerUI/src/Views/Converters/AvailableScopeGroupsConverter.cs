/*
 * Filters scope groups for a multi-binding where values[0] holds all groups and values[1] an
 * optional bool. It returns an array of only those groups whose IsClass equals that bool.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    public class AvailableScopeGroupsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[0] is IEnumerable<IScopeGroupData> allGroups)
            {
                var isClass = false;
                // A missing or non-bool second value leaves isClass false, so only non-class
                // groups are kept.
                if (values[1] is bool _isClass)
                    isClass = _isClass;
                return allGroups.Where(x => x.IsClass == isClass).ToArray();
            }

            // When the first value is not a group sequence, the whole input array is returned as
            // is.
            return values;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] { DependencyProperty.UnsetValue };
        }
    }
}
