/*
 * Two-way converter between grid cell values and their displayed strings.
 */
namespace ConstraintsManager.Contracts.Views;

public interface IGridCellValueConverter
{
    string Convert(object value, object parameters);
    object ConvertBack(object value, object parameter);
}
