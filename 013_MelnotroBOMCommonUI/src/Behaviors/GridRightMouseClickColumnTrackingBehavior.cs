/*
 * Records which grid column a right-click landed on, in either a tree-list or a table view, and
 * publishes it as LastTargetColumn with change notifications. Each time the column is set,
 * NeedsConvertColumn subscribers may supply a converted object, which becomes
 * LastTargetColumnConverted. A right-click away from any cell or column header sets the column to
 * null.
 */
using System;
using System.Windows.Input;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace Melnotro.BOM.Common.UI.Behaviors;

public class GridRightMouseClickColumnTrackingBehavior : Behavior<GridControl>
{
    public GridControl Grid => AssociatedObject;

    private GridColumn? lastTargetColumn;

    public GridColumn? LastTargetColumn
    {
        get => lastTargetColumn;
        private set
        {
            lastTargetColumn = value;
            RaisePropertyChanged(nameof(LastTargetColumn));

            // Conversion runs only when a handler is attached; otherwise LastTargetColumnConverted
            // keeps its previous value.
            if (NeedsConvertColumn != null)
            {
                // The column can be null here after a click away from cells and headers, so
                // handlers can receive a null Original despite the ! operator.
                var args = new ConvertGridColumnEventArgs(lastTargetColumn!);
                NeedsConvertColumn(this, args);
                // All handlers share one args object, so the last handler to assign Converted
                // decides the value.
                LastTargetColumnConverted = args.Converted;
                RaisePropertyChanged(nameof(LastTargetColumnConverted));
            }
        }
    }

    public event EventHandler<ConvertGridColumnEventArgs>? NeedsConvertColumn;

    public object? LastTargetColumnConverted { get; private set; }

    protected override void OnAttached()
    {
        base.OnAttached();
        Grid.PreviewMouseRightButtonDown += GridOnPreviewMouseRightButtonDown;
    }

    protected override void OnDetaching()
    {
        Grid.PreviewMouseRightButtonDown -= GridOnPreviewMouseRightButtonDown;
        base.OnDetaching();
    }

    private void GridOnPreviewMouseRightButtonDown(object? sender, MouseButtonEventArgs e)
    {
        GridColumn? foundColumn = null;

        // Views that are neither tree-list nor table leave LastTargetColumn unchanged.
        if (Grid.View is TreeListView treeListView)
        {
            TreeListViewHitInfo? info = treeListView.CalcHitInfo(e.OriginalSource as System.Windows.DependencyObject);
            var mode = info.HitTest;
            if (mode == TreeListViewHitTest.Cell || mode == TreeListViewHitTest.Column)
            {
                foundColumn = (GridColumn?)info.Column;
            }

            LastTargetColumn = foundColumn;
        }
        else if (Grid.View is TableView tableView)
        {
            TableViewHitInfo? info = tableView.CalcHitInfo(e.OriginalSource as System.Windows.DependencyObject);
            var mode = info.HitTest;
            if (mode == TableViewHitTest.Cell || mode == TableViewHitTest.Column)
            {
                foundColumn = info.Column;
            }

            LastTargetColumn = foundColumn;
        }
    }
}
