/*
 * Turns a target block view model, given directly or as the Name of a CollectionViewGroup, into a
 * localized heading made of the resource's target-block label followed by the block's Num. For
 * example, block 3 gives the label followed by " 3". Any other value returns
 * DependencyProperty.UnsetValue, and converting back throws NotSupportedException.
 */
using System;

using System.Windows.Data;
using System.Windows;
using System.Globalization;

using Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels;

using Resource = Melnotro.PCB.Dialogs.Properties.Resource;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.Converters
{
    //Наименование для названия блока (для интернационализации)
    public class BlockGroupNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            PcbComponentTargetGroupViewModel viewModel = null;
            if (value is PcbComponentTargetGroupViewModel groupViewModel)
            {
                viewModel = groupViewModel;
            }
            // When value is the view model itself, this test fails, and the else branch lets it
            // through because viewModel is already set.
            if (value is CollectionViewGroup cvg && cvg.Name is PcbComponentTargetGroupViewModel vm)
            {
                viewModel = vm;
            } else if (viewModel == null) 
                return DependencyProperty.UnsetValue;

            return $"{Resource.ReuseTopologyDialog_TargetBlock} {viewModel.Num}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
