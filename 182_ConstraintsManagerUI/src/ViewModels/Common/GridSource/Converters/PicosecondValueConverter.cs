/*
 * Shows picosecond time values in grid cells through their own ToString and parses edited text
 * back into a picosecond value.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Views;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal sealed class PicosecondValueConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is TimePicosecondValue)
            {
                return ((TimePicosecondValue)value).ToString();
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            // If parsing fails, the original string is returned unchanged instead of a time value.
            if (value is string strValue && TimePicosecondValue.TryParse(strValue, out var nanosecondValue))
            {
                return nanosecondValue;
            }

            return value;
        }
    }
}
