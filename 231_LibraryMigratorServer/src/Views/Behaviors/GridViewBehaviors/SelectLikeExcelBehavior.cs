using Melnotro.Controls.Wpf;

using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;

using LibraryMigrator.Server.Properties;
using LibraryMigrator.Server.Utils;

using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace LibraryMigrator.Server.Views.Behaviors.GridViewBehaviors
{
    /// <summary>
    /// Selection management to make <see cref="GridTableView"/>
    /// handle selection the same way like in Excel.
    /// </summary>
    public class SelectLikeExcelBehavior : Behavior<GridTableView>
    {
        #region Properties

        /// <summary>
        /// <see cref="GridControl"/> instance associated with this behaviour.
        /// </summary>
        private GridControl Grid => AssociatedObject.Grid;

        /// <summary>
        /// <see cref="GridTableView"/> instance associated with this behaviour.
        /// </summary>
        private GridTableView View => AssociatedObject;

        /// <summary>
        /// Cursors are static and shared by every grid using this behaviour; the low and high DPI
        /// variants are chosen per grid when queried.
        /// </summary>
        private static DpiDepended<Cursor> ColumnSelectionCursor { get; } = new(
            LoadCursor(Resources.boldArrowVertLowDpi),
            LoadCursor(Resources.boldArrowVertHighDpi)
        );

        private static DpiDepended<Cursor> RowSelectionCursor { get; } = new(
            LoadCursor(Resources.boldArrowToRightLowDpi),
            LoadCursor(Resources.boldArrowToRightHighDpi)
        );

        #endregion Properties

        #region Overrides

        /// <inheritdoc/>
        protected override void OnAttached()
        {
            base.OnAttached();

            Grid.PreviewMouseDown += Grid_PreviewMouseDown;
            // QueryCursor only changes the pointer shape; the actual selection happens in the
            // mouse-down handler.
            Grid.QueryCursor += Grid_QueryCursor;
        }

        /// <inheritdoc/>
        protected override void OnDetaching()
        {
            // Handlers are removed in reverse order of subscription.
            Grid.QueryCursor -= Grid_QueryCursor;
            Grid.PreviewMouseDown -= Grid_PreviewMouseDown;

            base.OnDetaching();
        }

        #endregion Overrides

        #region Event Handlers

        /// <summary>
        /// Load <see cref="Cursor"/> from byte array.
        /// </summary>
        /// <param name="bytes">Bytes from which cursor will be loaded</param>
        /// <returns><see cref="Cursor"/></returns>
        private static Cursor LoadCursor(byte[] bytes)
        {
            using var memoryStream = new MemoryStream(bytes);
            // The cursor is read from the stream while it is open; the stream is disposed when the
            // method returns.
            return new(memoryStream);
        }

        /// <summary>
        /// Set cursor to <see cref="SelectLikeExcelBehavior.RowSelectionCursor"/> or
        /// <see cref="SelectLikeExcelBehavior.ColumnSelectionCursor"/> if appropriate.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e"><see cref="QueryCursorEventArgs"/> which contains cursor
        /// value to be sent to the underlying window implementation</param>
        private void Grid_QueryCursor(object sender, QueryCursorEventArgs e)
        {
            // A null hit result means the pointer is outside any grid element, so the default
            // cursor stays.
            var hitInfo = View.CalcHitInfo(e.OriginalSource as DependencyObject);
            if (hitInfo == null)
                return;

            // Row indicator is checked first so its cursor wins; the column check then needs the
            // mouse position from the event.
            if (IsInRowSelectionArea(hitInfo))
            {
                e.Cursor = RowSelectionCursor.For(Grid);
                e.Handled = true;

                return;
            }

            if (IsInColumnSelectionArea(hitInfo, e))
            {
                e.Cursor = ColumnSelectionCursor.For(Grid);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handle logic to select table, row or column.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e"><see cref="MouseButtonEventArgs"/></param>
        private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only the left button triggers Excel-like selection; right and middle clicks keep the
            // grid's default handling.
            if (e.LeftButton != MouseButtonState.Pressed)
                return;

            var hitInfo = View.CalcHitInfo(e.OriginalSource as DependencyObject);
            if (hitInfo == null)
                return;

            // Order matters: the top-left corner is tested first, then the row indicator, then
            // column headers, and the first match handles the click.
            if (IsInAllTableSelectionArea(hitInfo))
            {
                SelectAll();
                e.Handled = true;

                return;
            }

            if (IsInRowSelectionArea(hitInfo))
            {
                SelectRow(hitInfo.RowHandle);
                e.Handled = true;

                return;
            }

            if (IsInColumnSelectionArea(hitInfo, e))
            {
                SelectColumn(hitInfo.Column);
                e.Handled = true;
            }
        }

        #endregion Event Handlers

        #region Helpers

        /// <summary>
        /// Returns <see langword="true"/> if the hit is in the all table selection area (upper left corner),
        /// <see langword="false"/> otherwise.
        /// </summary>
        /// <param name="hitInfo"><see cref="TableViewHitInfo"/> to determine selection area</param>
        /// <returns><see langword="true"/> or <see langword="false"/></returns>
        private bool IsInAllTableSelectionArea(TableViewHitInfo hitInfo)
        {
            // The top-left corner reports a sizing hit test but with no column attached, which
            // separates it from resizing a real column border.
            return (hitInfo.HitTest is TableViewHitTest.ColumnHorzSizing or TableViewHitTest.RowIndicatorSizing)
                && hitInfo.Column == null;
        }

        /// <summary>
        /// Returns <see langword="true"/> if the hit is in the row selection area (left column),
        /// <see langword="false"/> otherwise.
        /// </summary>
        /// <param name="hitInfo"><see cref="TableViewHitInfo"/> to determine selection area</param>
        /// <returns><see langword="true"/> or <see langword="false"/></returns>
        private bool IsInRowSelectionArea(TableViewHitInfo hitInfo)
        {
            return hitInfo.HitTest is TableViewHitTest.RowIndicator;
        }

        /// <summary>
        /// Returns <see langword="true"/> if the hit is in the column selection area (row header),
        /// <see langword="false"/> otherwise.
        /// </summary>
        /// <param name="hitInfo"><see cref="TableViewHitInfo"/> to determine selection area</param>
        /// <param name="e"><see cref="MouseEventArgs"/> with hit information</param>
        /// <returns><see langword="true"/> or <see langword="false"/></returns>
        private bool IsInColumnSelectionArea(TableViewHitInfo hitInfo, MouseEventArgs e)
        {
            var column = hitInfo.Column;
            // Fixed (pinned) columns are never selected this way, and hits without a column are
            // ignored.
            if (column == null || column.Fixed != FixedStyle.None)
                return false;

            if (hitInfo.HitTest != TableViewHitTest.ColumnHeader)
                return false;

            var dependencyObject = e.OriginalSource as DependencyObject;
            // The header element is found by walking up the visual tree from the clicked element,
            // since the hit source may be a child of the header.
            var columnHeader = dependencyObject?.VisualParents(false)
                .OfType<GridColumnHeader>()
                .FirstOrDefault();
            if (columnHeader == null)
                return false;

            // if there is some button in the column
            // header (Data Grid issue), don't select column.
            return Math.Abs(e.GetPosition(columnHeader).Y) < columnHeader.ActualHeight / 5.0;
        }

        /// <summary>
        /// Select all cells in the current <see cref="GridTableView"/>.
        /// </summary>
        private void SelectAll()
        {
            Grid.SelectAll();
        }

        /// <summary>
        /// Select cells in the current <see cref="GridTableView"/> from one corner to another.
        /// </summary>
        /// <param name="rowHandle">Row handle of the cell</param>
        private void SelectRow(int rowHandle)
        {
            // With no visible columns there is no cell range to select, so the click does nothing.
            if (View.VisibleColumns.Count == 0)
                return;

            var firstVisibleColumn = View.VisibleColumns.First();
            var lastVisibleColumn = View.VisibleColumns.Last();
            View.SelectCells(rowHandle, firstVisibleColumn, rowHandle, lastVisibleColumn);
        }

        /// <summary>
        /// Select cells in the current <see cref="GridTableView"/>
        /// from the beginning to the end of the given <see cref="GridColumn"/>.
        /// </summary>
        /// <param name="column"><see cref="GridColumn"/> where cells must be selected</param>
        private void SelectColumn(GridColumn column)
        {
            // Begin/EndSelection batch the changes so selection notifications fire once; the
            // finally block keeps the grid from being left in batch mode if selecting throws.
            Grid.BeginSelection();

            try
            {
                // Holding Shift or Ctrl adds the column to the current selection instead of
                // replacing it.
                var isMultiSelection = (Keyboard.Modifiers & (ModifierKeys.Shift | ModifierKeys.Control)) != 0;
                if (!isMultiSelection)
                    Grid.UnselectAll();

                // The last row handle is taken from the last visible index, so rows hidden by
                // grouping or filtering are handled through their visible order.
                var lastRowHandle = Grid.GetRowHandleByVisibleIndex(Grid.VisibleRowCount - 1);
                View.SelectCells(0, column, lastRowHandle, column);
                // Making the column current keeps keyboard navigation starting from the selected
                // column.
                Grid.CurrentColumn = column;
            }
            finally
            {
                Grid.EndSelection();
            }
        }

        #endregion Helpers
    }
}
