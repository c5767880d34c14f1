using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using DevExpress.Xpf.Grid;
using Melnotro.ActiveBOM.Server.Columns.Core.ColumnsSourceBehavior;
using Melnotro.ActiveBOM.Server.ViewModels;

namespace Melnotro.ActiveBOM.Server.Views
{
    /// <summary>
    /// The BOM's lines (its XAML is not in the tree): a tree grid of the rows, children under their
    /// line, one grid column per visible BOM column, with the comments layer over it.
    /// </summary>
    public class BomItemsView : UserControl
    {
        public BomItemsView(BomViewModel model)
        {
            Model = model;
            Grid = new GridControl
            {
                View = new TreeListView { KeyFieldName = null, ParentFieldName = null },
                ItemsSource = model.Items
            };
            Content = Grid;
            Comments = new CommentsGridLayer(Grid, () => Model);
            Grid.Loaded += (_, _) => AdornerLayer.GetAdornerLayer(Grid)?.Add(Comments);

            model.Columns.Changed += (_, _) => UpdateColumns();
            UpdateColumns();
        }

        public BomViewModel Model { get; }

        public GridControl Grid { get; }

        public CommentsGridLayer Comments { get; }

        /// <summary>
        /// One grid column for each column the BOM shows now, in order.
        /// </summary>
        private void UpdateColumns()
        {
            Grid.Columns.Clear();
            foreach (var column in Model.Columns.CurrentlyVisibleColumns.OfType<Columns.BomColumn>())
            {
                var gridColumn = new OwnGridColumn(column);
                gridColumn.Binding = column.DataSource;
                Grid.Columns.Add(gridColumn);
            }
        }
    }
}
