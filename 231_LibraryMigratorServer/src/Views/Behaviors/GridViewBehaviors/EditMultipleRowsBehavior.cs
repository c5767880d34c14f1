/*
 * After the user edits a cell and the value changed, the same value is copied into that column for
 * every other selected row. ShowingEditor fires the Begin command and HiddenEditor fires the End
 * command. As a result, the user's edit and the copies to other rows fall inside one reported
 * change.
 */
namespace LibraryMigrator.Server.Views.Behaviors.GridViewBehaviors;

using System.Linq;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;

/// <summary>
/// Applies an edited cell value to all selected rows
/// </summary>
public class EditMultipleRowsBehavior : Behavior<GridTableView>
{
    private GridControl Grid => AssociatedObject.Grid;

    private GridTableView View => this.AssociatedObject;

    protected override void OnAttached()
    {
        base.OnAttached();

        this.View.ShowingEditor      += this.View_ShowingEditor;
        this.View.HiddenEditor       += this.View_HiddenEditor;
    }

    protected override void OnDetaching()
    {
        this.View.HiddenEditor       -= this.View_HiddenEditor;
        this.View.ShowingEditor      -= this.View_ShowingEditor;

        base.OnDetaching();
    }

    private void View_ShowingEditor(object sender, ShowingEditorEventArgs e)
    {
        var beginChangeAction = CellsHelper.GetBeginCellsChangeCommand(View);
        beginChangeAction?.Execute(null);
    }

    private void View_HiddenEditor(object sender, EditorEventArgs e)
    {
        // Unchanged values are not copied, but the End command still runs to close the Begin sent
        // when the editor opened.
        if (e.Editor.IsValueChanged)
        {
            this.ChangeValueInOtherRows(e);
        }
        var endChangeAction = CellsHelper.GetEndCellsChangeCommand(View);
        endChangeAction?.Execute(null);
    }


    private void ChangeValueInOtherRows(EditorEventArgs e)
    {
        // This is a lazy query that Any and the foreach each run again. It leaves out the edited
        // row, which the editor has already updated.
        var rowHandles = this.Grid
            .GetSelectedRowHandles()
            .Where(rowHandle => 
                rowHandle != e.RowHandle);
        if (!rowHandles.Any())
            return;
        // Batches the writes so the grid refreshes once, and EndDataUpdate in finally runs even if
        // a write throws.
        this.Grid.BeginDataUpdate();
        try
        {
            foreach (var rowHandle in rowHandles)
            {
                Grid.SetCellValue(rowHandle, e.Column, e.Value);
            }
        }
        finally
        {
            this.Grid.EndDataUpdate();
        }
    }

}
