/*
 * Shows length values in grid cells through their own ToString and parses edited text back into a
 * length value.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Views;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class LengthValueConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is LengthValue)
            {
                return ((LengthValue)value).ToString();
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            // Unparsable text is handed back unchanged, so the result is then a string, not a
            // length.
            if (value is string strValue && LengthValue.TryParse(strValue, out var lengthValue))
            {
                return lengthValue;
            }

            return value;
        }
    }
}
