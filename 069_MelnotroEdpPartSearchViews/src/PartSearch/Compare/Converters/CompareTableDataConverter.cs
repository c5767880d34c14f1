/*
 * Multi-value converter that fills one cell of the comparison table. It receives a found part and
 * a parameter row, then returns that part's value for the row's parameter name.
 */
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.PartSearch.Compare.ViewModels;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels.FoundPartsGrid;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Compare.Converters
{
    public class CompareTableDataConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var foundPart = values[0] as FoundPartViewModel;
            var parameterRow = values[1] as ParameterViewModel;
            
            // Returns null while either bound value is missing or not of the expected type, for
            // example before the row's data context is set.
            if (foundPart == null || parameterRow == null)
                return null;

            // The lookup goes by Name. A part that lacks the named parameter gets an empty string
            // instead of null.
            if (foundPart.Data.Parameters.TryGetValue(parameterRow.Name, out var parameterValue))
            {
                return parameterValue;
            }

            else
                return string.Empty;
        }

        /// <summary>
        /// The cells are display-only, so converting back is not supported.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
