using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace Melnotro.Common.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// A tree whose rows are laid out in columns (see <see cref="ColumnGridLayoutPanel"/>): the
    /// columns' headers and widths are shared by every row.
    /// </summary>
    public class TreeViewControl : TreeView
    {
        public ObservableCollection<TreeViewControlColumn> Columns { get; } = new ObservableCollection<TreeViewControlColumn>();
    }
}
