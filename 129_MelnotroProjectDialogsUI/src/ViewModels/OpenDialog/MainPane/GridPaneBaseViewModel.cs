/*
 * Base for main panes that show a grid. It holds the grid's column definitions and a command that
 * opens the column picker dialog on that same collection, with the reset button shown.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane
{
    public abstract class GridPaneBaseViewModel : MainPaneBaseViewModel
    {
        public ObservableCollectionEx<ColumnViewModel> Columns { get; internal set; } = new ObservableCollectionEx<ColumnViewModel>();

        protected GridPaneBaseViewModel()
        {
            SelectColumnsCommand = new SimpleCommand(SelectColumns);
        }

        public ICommand SelectColumnsCommand { get; }

        private void SelectColumns()
        {
            // global:: pins the lookup to the Controls.Wpf type, because inside this class the
            // bare name SelectColumns means this method.
            global::Melnotro.Controls.Wpf.SelectColumns.ShowDialog(Columns, resetButtonVisibility: true);
        }
    }

}
