/*
 * Shows relative percent values in grid cells through their own ToString and parses edited text
 * back into a percent value.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Views;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class PercentValueConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is RelativePercentValue)
            {
                return ((RelativePercentValue)value).ToString();
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            // Text that does not parse is returned as the same string, not a percent value.
            if (value is string strValue && RelativePercentValue.TryParse(strValue, out var percentValue))
            {
                return percentValue;
            }

            return value;
        }
    }
}
