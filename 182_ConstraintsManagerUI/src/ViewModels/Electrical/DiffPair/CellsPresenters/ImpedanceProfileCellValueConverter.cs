/*
 * Converts between an impedance-profile cell's text and its value, with
 * ImpedanceProfileViewModel.EmptyProfile as the no-value sentinel. The sentinel shows as empty
 * text, and null or empty text converts back to it.
 */
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;
using System;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair.CellsPresenters
{
    internal class ImpedanceProfileCellValueConverter : IGridCellValueConverter
    {
        public string Convert(object value, object parameters)
        {
            // Equals is called on the sentinel, so a null value falls through to the fallback and
            // gives empty text.
            if (ImpedanceProfileViewModel.EmptyProfile.Equals(value))
            {
                return string.Empty;
            }

            return value?.ToString() ?? string.Empty;
        }

        public object ConvertBack(object value, object parameter)
        {
            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return ImpedanceProfileViewModel.EmptyProfile;
            }

            return value;
        }
    }
}
