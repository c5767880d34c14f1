/*
 * Shows nanosecond time values in grid cells using their own ToString and parses edited text back
 * into a nanosecond value.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Views;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class NanosecondValueConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is TimeNanosecondValue)
            {
                return ((TimeNanosecondValue)value).ToString();
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            // On a failed parse the original string is returned, not a time value.
            if (value is string strValue && TimeNanosecondValue.TryParse(strValue, out var nanosecondValue))
            {
                return nanosecondValue;
            }

            return value;
        }
    }
}
