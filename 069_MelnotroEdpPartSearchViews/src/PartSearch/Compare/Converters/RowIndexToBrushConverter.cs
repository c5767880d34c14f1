/*
 * Multi-value converter that gives table rows alternating backgrounds. It finds the row's index in
 * the parameter collection and returns a dark gray brush for even positions.
 */
using Melnotro.Edp.PartSearch.Views.PartSearch.Compare.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Compare.Converters
{
    public class RowIndexToBrushConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var paramsSource = values[0] as ObservableCollection<ParameterViewModel>;
            var param = values[1] as ParameterViewModel;

            if (paramsSource == null || param == null)
                return null;

            var index = paramsSource.IndexOf(param);
            // Odd indexes return null, which leaves the background unset. For example, rows 0 and
            // 2 get the brush while rows 1 and 3 do not. A row that is not found gives -1, and -1
            // % 2 is -1, so it also gets null.
            if (index % 2 != 0)
                return null;

            // A new brush is created on every call.
            return new SolidColorBrush(Color.FromRgb(50, 50, 50));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
