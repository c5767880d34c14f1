using System.Windows.Controls;
using DevExpress.Mvvm.UI.Interactivity;

namespace Melnotro.Controls.Wpf.Behaviors
{
    /// <summary>
    /// Gives a grid view the context menu of its column headers with the actions common to the
    /// grids: fitting every column to its content and showing the column chooser.
    /// </summary>
    public class GridCommonContextMenuActionsBehavior : Behavior<GridTableView>
    {
        public GridCommonContextMenuActionsBehavior()
        {
            var bestFit = new MenuItem { Header = "Best Fit (all columns)" };
            bestFit.Click += (s, e) => AssociatedObject?.BestFitColumns();
            var chooseColumns = new MenuItem { Header = "Choose Columns..." };
            chooseColumns.Click += (s, e) =>
            {
                if (AssociatedObject?.DataControl is DevExpress.Xpf.Grid.GridControl grid)
                    SelectColumns.ShowDialog(grid.Columns);
            };
            HeaderContextMenu.Items.Add(bestFit);
            HeaderContextMenu.Items.Add(chooseColumns);
        }

        /// <summary>The menu the column headers open.</summary>
        public ContextMenu HeaderContextMenu { get; } = new ContextMenu();
    }
}
