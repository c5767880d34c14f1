/*
 * Converts between a constraint-set cell's text and its value. The
 * ElectricalDiffPairsConstraintSetViewModel.Empty sentinel shows as empty text, and null or empty
 * text converts back to that sentinel, so clearing a cell round-trips to Empty.
 */
using ConstraintsManager.Contracts.Views;
using System;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair.CellsPresenters
{
    internal class ConstraintSetCellValueConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            if (Equals(ElectricalDiffPairsConstraintSetViewModel.Empty, value))
            {
                return string.Empty;
            }

            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, object parameter)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return ElectricalDiffPairsConstraintSetViewModel.Empty;
            }

            return value;
        }
    }
}
