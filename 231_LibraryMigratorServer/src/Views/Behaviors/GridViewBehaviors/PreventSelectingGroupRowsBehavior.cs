/*
 * Keeps group rows out of the grid's selection: after each SelectionChanged, any selected handle
 * that is a group row is unselected, so only data rows stay selected.
 */
namespace LibraryMigrator.Server.Views.Behaviors.GridViewBehaviors;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.Native;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

/// <summary>
/// Prevent selecting group rows
/// </summary>
internal class PreventSelectingGroupRowsBehavior : Behavior<GridTableView>
{
    private GridControl Grid => this.AssociatedObject.Grid;


    protected override void OnAttached()
    {
        base.OnAttached();

        Grid.SelectionChanged += this.Grid_SelectionChanged;
    }

    protected override void OnDetaching()
    {

        Grid.SelectionChanged -= this.Grid_SelectionChanged;

        base.OnDetaching();
    }

    private void Grid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
    {
        UnselectGroupRows();
    }

    private void UnselectGroupRows()
    {
        // The selected handles are read once before the loop, and the loop unselects from that
        // list.
        var selectedRowHandles = this.Grid.GetSelectedRowHandles();
        foreach (var selectedRowHandle in selectedRowHandles)
        {
            if (this.Grid.IsGroupRowHandle(selectedRowHandle))
                this.Grid.UnselectItem(selectedRowHandle);
        }
    }
}
