/*
 * A multi-binding converter that returns true when the first bound value is found in the second,
 * which must be an IList. For example, "A" with the list ["A","B"] gives true, while fewer than
 * two values, a null item, or a second value that is not a list gives false.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.Scopes;

public class CollectionContainsConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values == null || values.Length < 2)
        {
            return false;
        }

        var item = values[0];
        var collection = values[1] as IList;

        if (item == null || collection == null)
        {
            return false;
        }

        return collection.Contains(item);
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        return new object[] { DependencyProperty.UnsetValue };
    }
}
