/*
 * Converts grid cell values for a constraint-set column so the two methods round-trip: the
 * ElectricalNetsConstraintSetViewModel.Empty sentinel is shown as blank text, and blank or null
 * edits turn back into that sentinel.
 */
using ConstraintsManager.Contracts.Views;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets.CellsPresenters;

internal class ConstraintSetCellValueConverter : IGridCellValueConverter
{
    public string? Convert(object? value, object? parameters)
    {
        if (ElectricalNetsConstraintSetViewModel.Empty.Equals(value))
        {
            return string.Empty;
        }

        return value?.ToString() ?? string.Empty;
    }

    public object? ConvertBack(object? value, object? parameter)
    {
        if (value is null || string.IsNullOrEmpty(value.ToString()))
        {
            return ElectricalNetsConstraintSetViewModel.Empty;
        }

        return value;
    }
}
