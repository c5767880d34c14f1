/*
 * Converts between grid text and constraint set values. The Empty sentinel shows as blank text,
 * and null or blank edits convert back to Empty.
 */
using ConstraintsManager.Contracts.Views;

namespace ConstraintsManager.UI.ViewModels.Physical.CellsPresenters
{
    internal class ConstraintSetCellValueConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (PhysicalConstraintSetViewModel.Empty.Equals(value))
            {
                return string.Empty;
            }

            // Any other value shows its ToString text, and null shows as an empty string.
            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, object parameter)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return PhysicalConstraintSetViewModel.Empty;
            }

            return value;
        }
    }
}
