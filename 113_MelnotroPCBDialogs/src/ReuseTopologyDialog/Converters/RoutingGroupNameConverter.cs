/*
 * Maps a CollectionViewGroup whose Name is the routing-detected flag to an upper-cased, localized
 * group header: true gives the routing-detected text and false gives the no-routing text. Values
 * that are not such a group, including groups whose Name is not a bool, return
 * DependencyProperty.UnsetValue, and converting back throws NotSupportedException.
 */
using System;

using System.Windows.Data;
using System.Windows;
using System.Globalization;

using Resource = Melnotro.PCB.Dialogs.Properties.Resource;


namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.Converters
{
    //Наименование группы блоков
    public class RoutingGroupNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CollectionViewGroup && (value as CollectionViewGroup).Name is bool isRoutingDetected)
            {
                if (!isRoutingDetected)
                    return Resource.ReuseTopologyDialog_NoRouting.ToUpperInvariant();
                else
                    return Resource.ReuseTopologyDialog_RoutingDetected.ToUpperInvariant();
            }
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
