/*
 * Contract for a list of columns: its items, the selected entry, and commands to add or delete
 * columns.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Melnotro.BOM.Common.UI.Columns;

public interface IColumnsListViewModel
{
    public IColumnViewModel SelectedItem { get; set; }

    ObservableCollection<IColumnViewModel> Items { get; }
    ICommand AddColumnCommand { get; }
    ICommand DeleteColumnCommand { get; }
}
