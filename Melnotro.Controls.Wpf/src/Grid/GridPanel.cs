using System.Windows.Controls;

namespace Melnotro.Controls.Wpf
{
    /// <summary>A panel that shows one <see cref="Wpf.Grid"/> with a table view, reachable through <see cref="Grid"/>.</summary>
    public class GridPanel : UserControl
    {
        public GridPanel()
        {
            Grid = new Grid { View = new GridTableView() };
            Content = Grid;
        }

        /// <summary>The grid the panel shows.</summary>
        public Grid Grid { get; }

        /// <summary>Closes the cell editor that is open in the grid, dropping its unsaved value.</summary>
        public void CancelActiveCommand()
        {
            Grid.View?.HideEditor();
        }
    }
}
