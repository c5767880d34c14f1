/*
 * Shows electric voltage values in grid cells through their own ToString and parses edited text
 * back into a voltage value.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Views;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class VoltageValueConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is ElectricVoltageValue)
            {
                return ((ElectricVoltageValue)value).ToString();
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            // Unparsable text comes back as the same string rather than a voltage value.
            if (value is string strValue && ElectricVoltageValue.TryParse(strValue, out var voltageValue))
            {
                return voltageValue;
            }

            return value;
        }
    }
}
