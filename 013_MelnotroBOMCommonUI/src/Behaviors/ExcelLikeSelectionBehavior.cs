/*
 * Adds spreadsheet-style selection to a tree-list grid. A click on empty space selects everything,
 * a click in the top strip of a column header selects that column's cells across the view's nodes,
 * and a click on a row indicator selects that row from the first to the last visible column. The
 * same hit tests drive QueryCursor, so the pointer turns into a column or row arrow over those
 * areas. It also handles Ctrl+A, F2 and Shift+wheel horizontal scrolling, and clears the current
 * item when the selection empties. OnAttached subscribes the handlers, and OnDetaching removes
 * them in reverse order.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.BOM.Common.UI.Utils;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Core.Native;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using Grid = Melnotro.Controls.Wpf.Grid;
using ScrollViewer = System.Windows.Controls.ScrollViewer;

namespace Melnotro.BOM.Common.UI.Behaviors;

public class ExcelLikeSelectionBehavior : Behavior<Grid>
{
    public ICommand DeleteRowsCommand
    {
        get => (ICommand)GetValue(DeleteRowsCommandProperty);
        set => SetValue(DeleteRowsCommandProperty, value);
    }

    public static readonly DependencyProperty DeleteRowsCommandProperty =
        DependencyProperty.Register("DeleteRowsCommand", typeof(ICommand), typeof(ExcelLikeSelectionBehavior),
            new PropertyMetadata(null));

    /// <summary>
    /// Each cursor is built once from embedded resource bytes, as a low-DPI and a high-DPI variant,
    /// and is picked through For(Grid) when the cursor is queried.
    /// </summary>
    private static DpiDepended<Cursor> ColumnSelectionCursor { get; } =
        new(LoadCursor(UI.Properties.Resources.boldArrowVertLowDpi),
            LoadCursor(UI.Properties.Resources.boldArrowVertHighDpi));

    private static DpiDepended<Cursor> RowSelectionCursor { get; } =
        new(LoadCursor(UI.Properties.Resources.boldArrowToRightLowDpi),
            LoadCursor(UI.Properties.Resources.boldArrowToRightHighDpi));

    /// <summary>
    /// Wraps the resource bytes in a stream for the Cursor constructor; the stream is disposed when
    /// the method returns.
    /// </summary>
    private static Cursor LoadCursor(byte[] bytes)
    {
        using var stream = new MemoryStream(bytes);
        return new Cursor(stream);
    }

    private Grid Grid => AssociatedObject;
    /// <summary>
    /// The grid's view must be a TreeListView; any other view makes this cast throw in the first
    /// handler that reads it.
    /// </summary>
    private TreeListView View => (TreeListView)Grid.View;

    protected override void OnAttached()
    {
        base.OnAttached();

        Grid.PreviewMouseDown += Grid_PreviewMouseDown;
        Grid.PreviewKeyDown += Grid_OnKeyDown;
        Grid.PreviewMouseWheel += Grid_PreviewMouseWheel;
        Grid.QueryCursor += Grid_QueryCursor;
        Grid.SelectedItemChanged += Grid_SelectedItemChanged;

        // Loaded can fire more than once, and each time it re-applies the editor show mode.
        Grid.Loaded += Grid_Loaded;
    }

    protected override void OnDetaching()
    {
        Grid.Loaded -= Grid_Loaded;
        Grid.SelectedItemChanged -= Grid_SelectedItemChanged;
        Grid.QueryCursor -= Grid_QueryCursor;
        Grid.PreviewMouseWheel -= Grid_PreviewMouseWheel;
        Grid.PreviewKeyDown -= Grid_OnKeyDown;
        Grid.PreviewMouseDown -= Grid_PreviewMouseDown;

        base.OnDetaching();
    }

    private void Grid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
    {
        // Only left-button presses are handled; other buttons keep the grid's default behaviour.
        if (e.LeftButton != MouseButtonState.Pressed)
            return;

        TreeListViewHitInfo? hintInfo = View.CalcHitInfo(e.OriginalSource as DependencyObject);
        if (hintInfo == null)
            return;

        // A blank area, or blank horizontal scroll area, with no column under it selects all cells
        // and stops the grid's own click handling.
        if ((hintInfo.HitTest == TreeListViewHitTest.EmptySpace || hintInfo.HitTest == TreeListViewHitTest.HorzScrollAreaEmptySpace) && hintInfo.Column == null)
        {
            Grid.SelectAll();
            e.Handled = true;
            return;
        }

        if (IsOverColumnSelectionArea(e))
        {
            // Without Ctrl or Shift the column replaces the selection; with either key it is added
            // to the existing selection.
            bool clearExistingSelection = (Keyboard.Modifiers & ModifierKeys.Control) != ModifierKeys.Control
                                          && (Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift;

            SelectColumn(hintInfo.Column, clearExistingSelection);
            e.Handled = true;
            return;
        }

        if (hintInfo.HitTest == TreeListViewHitTest.RowIndicator)
        {
            SelectRow(hintInfo.RowHandle);
            e.Handled = true;
        }
    }

    private void SelectRow(int rowHandle)
    {
        // With no visible columns, First and Last would throw, so the row is left unselected.
        if (View.VisibleColumns.Count == 0)
            return;

        View.SelectCells(rowHandle, View.VisibleColumns.First(), rowHandle, View.VisibleColumns.Last());
    }

    private void SelectColumn(ColumnBase column, bool clearExistingSelection)
    {
        // The begin and end selection calls wrap the whole batch as the start and end actions of
        // the TryFinally scope.
        using (new TryFinally(Grid.BeginSelection, Grid.EndSelection))
        {
            if (clearExistingSelection)
                Grid.UnselectAll();

            Grid.CurrentColumn = column;

            foreach (TreeListNode node in View.Nodes.AsEnumerable())
            {
                // Selects one single-cell range per node; a view with 40 nodes gets 40 ranges in
                // this column.
                View.SelectCells(node, column, node, column);
            }
        }
    }

    private void Grid_OnKeyDown(object sender, KeyEventArgs keyEventArgs)
    {
        if (keyEventArgs.Key == Key.F2)
        {
            // The key is not marked handled, so F2 still reaches the grid after the editor is
            // shown.
            Grid.View.ShowEditor(false);
        }

        if (keyEventArgs.Key == Key.A && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
        {
            Grid.SelectAll();
            keyEventArgs.Handled = true;
        }
    }

    private void Grid_QueryCursor(object sender, QueryCursorEventArgs e)
    {
        TreeListViewHitInfo? hintInfo = View.CalcHitInfo(e.OriginalSource as DependencyObject);
        if (hintInfo == null)
            return;

        if (hintInfo.HitTest == TreeListViewHitTest.RowIndicator)
        {
            e.Cursor = RowSelectionCursor.For(Grid);
            e.Handled = true;
        }


        // Only columns with Fixed == None get the column cursor; PreviewMouseDown does not apply
        // this check before selecting.
        if (IsColumnSelectable(hintInfo.Column) && IsOverColumnSelectionArea(e))
        {
            e.Cursor = ColumnSelectionCursor.For(Grid);
            e.Handled = true;
        }
    }

    private void Grid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        // A positive Delta moves the view left. For example, an offset of 300 with a Delta of 120
        // becomes 180, and a Delta of -120 makes it 420.
        if ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift)
        {
            // The view's content presenter must be templated by a ScrollViewer, or this cast
            // throws.
            ScrollViewer scroll = (ScrollViewer)View.ScrollContentPresenter.TemplatedParent;
            scroll.ScrollToHorizontalOffset(scroll.HorizontalOffset - e.Delta);
            e.Handled = true;
        }
    }

    private void Grid_Loaded(object sender, RoutedEventArgs e)
    {
        Grid.View.EditorShowMode = EditorShowMode.MouseDownFocused;
    }

    private void Grid_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
    {
        // Keeps focus in step with the selection: an empty selection also clears the current item.
        if (Grid.SelectedItem == null)
            Grid.CurrentItem = null;
    }

    private bool IsColumnSelectable(BaseColumn column)
    {
        if (column == null)
            return false;

        return column.Fixed == FixedStyle.None;
    }

    private bool IsOverColumnSelectionArea(MouseEventArgs e)
    {
        TreeListViewHitInfo? hintInfo = View.CalcHitInfo(e.OriginalSource as DependencyObject);
        if (hintInfo == null)
            return false;

        if (hintInfo.HitTest != TreeListViewHitTest.Column)
            return false;

        GridColumnHeader? header = (e.OriginalSource as DependencyObject)?.VisualParents(includeThis: false).OfType<GridColumnHeader>().FirstOrDefault();
        // Only the top fifth of the header counts. For a 25-pixel header, a point less than 5
        // pixels from the top edge is in the strip, and the rest of the header keeps the normal
        // header clicks.
        if (header != null)
            return Math.Abs(e.GetPosition(header).Y) < header.ActualHeight / 5;

        return false;
    }
}
