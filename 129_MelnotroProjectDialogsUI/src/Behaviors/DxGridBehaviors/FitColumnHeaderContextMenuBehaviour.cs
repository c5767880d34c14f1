/*
 * Opens the grid's shared header context menu when the right mouse button is released over a
 * FitColumnHeader. The handler is hooked in OnAttached and unhooked in OnDetaching. On each
 * release it reads the header's HeadersData DataContext and casts its View to GridTableView. It
 * then takes the HeaderContextMenu from that view's GridCommonContextMenuActionsBehavior, anchors
 * the menu to the view and opens it.
 */
using System;
using System.Linq;
using Melnotro.Controls.Wpf.Behaviors;
using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.Behaviors.DxGridBehaviors;


public class FitColumnHeaderContextMenuBehaviour : Behavior<FitColumnHeader>
{
    protected override void OnAttached()
    {
        base.OnAttached();
        this.AssociatedObject.MouseRightButtonUp += this.AssociatedObject_MouseRightButtonUp;
    }

    protected override void OnDetaching()
    {
        this.AssociatedObject.MouseRightButtonUp -= this.AssociatedObject_MouseRightButtonUp;
        base.OnDetaching();
    }

    private void AssociatedObject_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
    {
        // A null DataContext ends the handler with no menu, but a DataContext of any other type
        // makes this cast throw.
        HeadersData headersData = (HeadersData)this.AssociatedObject.DataContext;
        if (headersData == null)
            return;

        GridTableView view = (GridTableView)headersData.View;
        this.OpenMenuFromCommonActionsBehavior(view);
    }

    private void OpenMenuFromCommonActionsBehavior(GridTableView view)
    {
        GridCommonContextMenuActionsBehavior ggridCommonContextMenuActionsBehavior = Interaction.GetBehaviors(view).OfType<GridCommonContextMenuActionsBehavior>().FirstOrDefault();

        // A view without the companion behavior counts as a setup error, so this throws rather
        // than doing nothing.
        if (ggridCommonContextMenuActionsBehavior == null)
            throw new InvalidOperationException("This behavior can be attached only to a view which has GridCommonContextMenuActionsBehavior");

        Melnotro.Controls.Wpf.ContextMenu headerContextMenu = ggridCommonContextMenuActionsBehavior.HeaderContextMenu;
        headerContextMenu.PlacementTarget = view;
        headerContextMenu.IsOpen = true;
    }
}
