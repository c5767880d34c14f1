/*
 * Takes over the grid's paste. Clipboard text is split into rows on CRLF and into cells on tabs,
 * then written starting at the top-left of the selection. Writing moves right across visible
 * columns and down across visible rows. TextTable parses the text, and GridCellIterator picks the
 * start cell and steps through the grid. Clipboard data past the grid's last column or last
 * visible row is dropped. The paste runs inside BeginDataUpdate and EndDataUpdate and the
 * CellsHelper Begin and End commands. CanPaste reports whether there is text and at least one
 * editable target cell.
 */
namespace LibraryMigrator.Server.Views.Behaviors.GridViewBehaviors;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Utils;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

public class PasteCellsBehavior : Behavior<GridTableView>
{
    public GridControl Grid => AssociatedObject.Grid;


    public GridTableView View => this.AssociatedObject;


    #region Overrides of Behavior

    protected override void OnAttached()
    {
        base.OnAttached();
        this.Grid.PastingFromClipboard += this.Grid_PastingFromClipboard;
    }

    protected override void OnDetaching()
    {
        this.Grid.PastingFromClipboard -=this.Grid_PastingFromClipboard;
        base.OnDetaching();
    }

    private void Grid_PastingFromClipboard(object sender, PastingFromClipboardEventArgs e)
    {
        //Do nothing if in editing-mode
        if (this.Grid.View.ActiveEditor != null)
            return;
        // Handled stays false when TryPaste finds nothing to paste.
        e.Handled = this.TryPaste();
    }

    #endregion

    public bool TryPaste()
    {
        // With no clipboard text, GetText gives an empty string, which TextTable turns into zero
        // rows, so false is returned.
        var textTable = new TextTable(Clipboard.GetText());
        //Do nothing if Clipboard is empty or have 0 columns
        if (textTable.Cells.Length == 0 || textTable.Cells.All(row => row.Length == 0))
            return false;

        // The Begin command runs after BeginDataUpdate, and in finally the End command runs before
        // EndDataUpdate, so the commands are nested inside the data update.
        this.Grid.BeginDataUpdate();
        {
            var beginChangeAction = CellsHelper.GetBeginCellsChangeCommand(View);
            beginChangeAction?.Execute(null);
        }
        try
        {
            var iterator = GridCellIterator.FromLeftTopOfSelection(this.Grid);
            // Example: the text "a\tb\r\nc\td" starting at column X writes a and b to X and the
            // next column, moves down one row, resets to X, then writes c and d.
            foreach (string[] row in textTable.Cells)
            {
                // Each clipboard row starts again from the starting column, not from where the
                // previous row ended.
                iterator.ResetColumn();
                foreach (string cell in row)
                {
                    // Only the column's AllowEditing is checked here; null counts as editable, and
                    // ReadOnly is not looked at.
                    if (this.CanEditCell(iterator.RowObject, iterator.Column))
                        iterator.SetText(cell);
                    // Cells beyond the grid's last visible column are dropped for this row.
                    if (!iterator.TryMoveNextColumn())
                        break;
                }
                // Clipboard rows beyond the last visible grid row are dropped.
                if (!iterator.TryMoveNextRow())
                    break;
            }
        }
        finally
        {
            var endChangeAction = CellsHelper.GetEndCellsChangeCommand(View);
            endChangeAction?.Execute(null);
            this.Grid.EndDataUpdate();

        }

        // Returns true once a paste was attempted, even if every target cell was skipped or
        // rejected its value.
        return true;
    }

    public bool CanPaste()
    {
        // Uses the same edit rule as TryPaste, so a selection holding only non-editable cells
        // cannot be pasted into.
        return Clipboard.ContainsText() && GridCellIterator.GetSelectedCellsInfo(this.Grid).Any(cell => CanEditCell(cell.RowObject, cell.Column));
    }

    private bool CanEditCell(object rowObject, ColumnBase column)
    {
        return column.AllowEditing != false;
    }


    #region private




    /// <summary>
    /// Example: "1\t2\r\n3\r\n" splits into "1\t2", "3" and a trailing "", giving rows ["1","2"]
    /// and ["3"]. Rows may differ in length, and only CRLF separates rows, so text with bare LF
    /// stays one row.
    /// </summary>
    private class TextTable
    {
        private static string[] separator = new string[] {"\r\n"};


        public TextTable(string text)
        {
            var cells = new List<string[]>();
            var lines = text.Split(separator, StringSplitOptions.None).ToList();
            // Only one trailing empty line is removed, the one left by a final CRLF; empty lines
            // in the middle stay as rows with a single empty cell.
            if (lines.Count > 0 && string.IsNullOrEmpty(lines[lines.Count - 1]))
                lines.RemoveAt(lines.Count - 1);
            foreach (string line in lines)
            {
                string[] cols = line.Split(new[] { '\t' }, StringSplitOptions.None);
                cells.Add(cols);
            }
            this.Cells = cells.ToArray();
        }

        public string[][] Cells { get; }
    }

    /// <summary>
    /// Returns visible cells, properly ordered
    /// </summary>
    private class GridCellIterator
    {
        private readonly GridControl grid;
        /// <summary>
        /// The origin column is what ResetColumn returns to at the start of each clipboard row.
        /// </summary>
        private readonly GridColumn originCol;
        private readonly int originRowHandle;
        private int rowHandle;
        private GridColumn col;

        private GridCellIterator(GridControl grid, int rowHandle, GridColumn col)
        {
            this.grid = grid;
            this.originCol = col;
            this.originRowHandle = rowHandle;
            this.rowHandle = rowHandle;
            this.col = col;
        }

        public object RowObject => this.grid.GetRow(this.rowHandle);

        public ColumnBase Column => this.col;

        public static IEnumerable<CellInfo> GetSelectedCellsInfo(GridControl grid)
        {
            // TableView selection is tried first, then TreeListView, then the focused cell; the ?.
            // casts give null when the view is of the other kind.
            var tableViewCells = (grid.View as TableView)?.GetSelectedCells();
            if (tableViewCells != null)
            {
                return tableViewCells.Select(c => new CellInfo(c.Column, grid.GetRow(c.RowHandle)));
            }

            var treeCells = (grid.View as TreeListView)?.GetSelectedCells();
            if (treeCells != null)
            {
                return treeCells.Select(c => new CellInfo(c.Column, grid.GetRow(c.RowHandle)));
            }

            // A negative focused row handle or no current column means there is no target cell at
            // all.
            if (grid.CurrentColumn == null || grid.View.FocusedRowHandle < 0)
                //no cells selected
                return Enumerable.Empty<CellInfo>();
            return new CellInfo(grid.CurrentColumn, grid.GetRow(grid.View.FocusedRowHandle)).Yield();
        }


        public static GridCellIterator FromLeftTopOfSelection(GridControl grid)
        {
            ColumnBase col;
            int rowHandle;

            var tableViewCells = (grid.View as TableView)?.GetSelectedCells();
            if (tableViewCells != null && tableViewCells.Any())
            {
                // Column and row are chosen separately, as the smallest VisibleIndex and the
                // smallest RowHandle among the selected cells.
                col = tableViewCells.OrderBy(c => c.Column.VisibleIndex).First().Column;
                rowHandle = tableViewCells.Min(c => c.RowHandle);
            }
            else
            {
                var treeCells = (grid.View as TreeListView)?.GetSelectedCells();

                if (treeCells != null && treeCells.Any())
                {
                    col = treeCells.OrderBy(c => c.Column.VisibleIndex).First().Column;
                    rowHandle = treeCells.Min(c => c.RowHandle);
                }
                else
                {
                    // With nothing selected, pasting starts at the focused cell.
                    col = grid.CurrentColumn;
                    rowHandle = grid.View.FocusedRowHandle;
                }
            }

            return new GridCellIterator(grid, rowHandle, (GridColumn) col);
        }

        public bool TryMoveNextColumn()
        {
            IList<GridColumn> cols;
            // Only GridTableView and GridTreeView views are supported; any other view type throws.
            if (this.grid.View is GridTableView gridTableView)
                cols = gridTableView.VisibleColumns;
            else if (this.grid.View is GridTreeView gridTreeView)
                cols = gridTreeView.VisibleColumns.Cast<GridColumn>().ToList();
            else
                throw new InvalidOperationException("Unknown type of Grid.View");
            int idx = cols.IndexOf(this.col);
            // Throws if the current column is no longer among the visible columns.
            if (idx < 0) throw new InvalidOperationException();
            // At the last visible column the iterator stays put and reports false.
            if (idx + 1 >= cols.Count)
                return false;
            col = cols[idx + 1];
            return true;
        }

        public void SetText(object value)
        {
            try
            {
                // Text the column cannot parse raises FormatException, which is ignored, so that
                // cell keeps its value and the paste continues. Other exceptions escape to
                // TryPaste's finally block.
                this.grid.SetCellValue(this.rowHandle, this.col, value);
            }
            catch (FormatException) { }
        }

        public bool TryMoveNextRow()
        {
            // Rows advance by visible index, so the next target is the next row shown in the grid
            // and not the next handle number.
            int idx = this.grid.GetRowVisibleIndexByHandle(this.rowHandle);
            // At the last visible row the iterator stays put and reports false.
            if (idx >= this.grid.VisibleRowCount - 1)
                return false;
            this.rowHandle = this.grid.GetRowHandleByVisibleIndex(idx + 1);

            return true;
        }

        public void ResetRow()
        {
            this.rowHandle = this.originRowHandle;
        }

        public void ResetColumn()
        {
            this.col = this.originCol;
        }

        /// <summary>
        /// Pairs a selected cell's column with its row object so CanPaste can apply the edit check.
        /// </summary>
        public struct CellInfo
        {
            public ColumnBase Column { get; }
            public object RowObject { get; }

            public CellInfo(ColumnBase column, object rowObject)
            {
                Column = column;
                RowObject = rowObject;
            }
        }
    }
    #endregion
}
