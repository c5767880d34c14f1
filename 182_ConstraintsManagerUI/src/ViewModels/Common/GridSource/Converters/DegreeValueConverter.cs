/*
 * Shows angle degree values in grid cells through their own ToString and parses edited text back
 * into an angle value.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Views;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class DegreeValueConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is AngleDegreeValue)
            {
                return ((AngleDegreeValue)value).ToString();
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            // Text that fails to parse is returned as the original string, so the caller can
            // receive a non-angle result.
            if (value is string strValue && AngleDegreeValue.TryParse(strValue, out var radianValue))
            {
                return radianValue;
            }
            
            return value;
        }
    }
}
