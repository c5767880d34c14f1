/*
 * Stops focus from moving onto one chosen row: the FocusedRowChanging handler cancels any change
 * whose target handle equals ExcludedRowHandle, and every other focus change goes through
 * unchanged.
 */
using LibraryMigrator.Server.Views.Controls;

namespace LibraryMigrator.Server.Views.Behaviors.GridViewBehaviors;

using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;


public class CancelChangingRowBehavior : Behavior<Melnotro.Controls.Wpf.GridTableView>
{
    private GridControl Grid => this.AssociatedObject.DataControl as GridControl;


    private Melnotro.Controls.Wpf.GridTableView View => this.AssociatedObject;

    /// <summary>
    /// Defaults to 0 like any int, so until it is set, focus cannot move onto the row with handle
    /// 0.
    /// </summary>
    public int ExcludedRowHandle
    {
        get;
        set;
    }

    #region Overrides of Behavior

    protected override void OnAttached()
    {
        base.OnAttached();
        this.View.FocusedRowChanging += this.View_FocusedRowChanging;
    }

    protected override void OnDetaching()
    {
        this.View.FocusedRowChanging -= this.View_FocusedRowChanging;
        base.OnDetaching();
    }

    #endregion

    private void View_FocusedRowChanging(object sender, Melnotro.Controls.Wpf.GridFocusedRowChangingArgs args)
    {
        if (args.NewRowHandle == this.ExcludedRowHandle)
            args.Cancel = true;
    }
}
