/*
 * Pressing Delete while no cell editor is open resets every selected editable cell to a default
 * value. Strings become empty, value types get their zero-initialised instance, and anything else
 * becomes null. ClearSelectedCells wraps the writes in the CellsHelper Begin and End commands and
 * in BeginDataUpdate and EndDataUpdate, so the grid refreshes once. It is public and can also be
 * called without the key.
 */
namespace LibraryMigrator.Server.Views.Behaviors.GridViewBehaviors;

using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Utils;
using DevExpress.Xpf.Grid;


public class ClearCellsBehavior : Behavior<GridTableView>
{
    private GridControl Grid => AssociatedObject.Grid;


    private GridTableView View => this.AssociatedObject;
    #region Overrides of Behavior

    protected override void OnAttached()
    {
        base.OnAttached();

            // The preview (tunnelling) event reaches this handler before the grid itself acts on
            // Delete.
            this.View.PreviewKeyDown += this.Grid_OnPreviewKeyDown;
    }

    private void Grid_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
        //Delete
        if (e.Key == Key.Delete)
        {
            //Do nothing if in editing-mode
            if (this.View.ActiveEditor != null)
                return;
            ClearSelectedCells();
            // Marked handled even when AllowEditing is false and nothing was cleared, so Delete
            // never reaches later handlers outside editing mode.
            e.Handled = true;
        }
    }

    public void ClearSelectedCells()
    {
        if (!this.View.AllowEditing)
            return;
        var beginChangeAction = CellsHelper.GetBeginCellsChangeCommand(this.View);
        beginChangeAction?.Execute(null);
        this.Grid.BeginDataUpdate();
        try
        {
            foreach (GridCell selectedCell in ((TableView)this.View).GetSelectedCells())
            {
                object row = this.Grid.GetRow(selectedCell.RowHandle);
                var column = selectedCell.Column;
                // AllowEditing is a nullable bool; null counts as editable, and only an explicit
                // false or ReadOnly skips the column.
                if (!column.ReadOnly && column.AllowEditing != false)
                {
                    // A value the column rejects is ignored, so one failing cell does not stop the
                    // others from being cleared.
                    try
                    {
                        this.Grid.SetCellValue(selectedCell.RowHandle, column,
                            this.GetDefault(column.FieldType));
                    }
                    catch {}
                }
            }
        }
        finally
        {
            this.Grid.EndDataUpdate();
            var endChangeAction = CellsHelper.GetEndCellsChangeCommand(this.View);
            endChangeAction?.Execute(null);
        }
    }

    /// <summary>
    /// Example: int gives 0 and bool gives false; for int? the boxed result is null, since an empty
    /// nullable boxes to null.
    /// </summary>
    private object GetDefault(Type type)
    {
        if (type == typeof(string))
            return string.Empty;
        if (type.IsValueType)
            return Activator.CreateInstance(type);
        return null;
    }


    protected override void OnDetaching()
    {
        this.AssociatedObject.PreviewKeyDown -=
            Grid_OnPreviewKeyDown;
        base.OnDetaching();
    }

    #endregion
}
