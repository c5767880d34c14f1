/*
 * Shows electric resistance values in grid cells through their own ToString and parses edited text
 * back into a resistance value.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.Views;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource.Converters
{
    internal class ResistanceValueConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (value is ElectricResistanceValue)
            {
                return ((ElectricResistanceValue)value).ToString();
            }

            return value?.ToString();
        }

        public object ConvertBack(object value, object parameter)
        {
            // A failed parse returns the input string itself, not a resistance value.
            if (value is string strValue && ElectricResistanceValue.TryParse(strValue, out var resistanceValue))
            {
                return resistanceValue;
            }

            return value;
        }
    }
}
