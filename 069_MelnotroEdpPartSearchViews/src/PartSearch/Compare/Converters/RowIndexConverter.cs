/*
 * Multi-value converter that returns a parameter row's zero-based position in the comparison's
 * parameter collection.
 */
using Melnotro.Edp.PartSearch.Views.PartSearch.Compare.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Compare.Converters
{
    public class RowIndexConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var paramsSource = values[0] as ObservableCollection<ParameterViewModel>;
            var param = values[1] as ParameterViewModel;

            // Returns null unless the first value is an ObservableCollection of ParameterViewModel
            // and the second is a row. A row that is not in the collection gets -1 from IndexOf.
            if (paramsSource == null || param == null)
                return null;

            return paramsSource.IndexOf(param);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
