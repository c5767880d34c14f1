/*
 * While a ComboBoxEdit editor is active, a right button release on it opens the context menu of
 * the nearest Grid ancestor instead of reaching the editor. In that case the event is marked
 * handled, whether or not a menu was opened.
 */
namespace Melnotro.VariantManager.UI.Behaviors
{
    using System.Windows.Input;
    using System.Windows.Interactivity;

    using Melnotro.Controls.Wpf;
    using Melnotro.Controls.Wpf.DragDropSupport;

    using DevExpress.Xpf.Editors;

    internal class FixContextMenuOpeningBehavior : Behavior<ComboBoxEdit>
    {
        private Grid grid;

        protected override void OnAttached()
        {
            base.OnAttached();
            this.AssociatedObject.PreviewMouseRightButtonUp += this.AssociatedObject_PreviewMouseRightButtonUp;
            // Looked up on attach and again on a right click while not yet found; if no Grid is
            // found, right clicks while editing are still swallowed.
            this.grid = this.AssociatedObject.GetVisualAncestor<Grid>();
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.PreviewMouseRightButtonUp -= this.AssociatedObject_PreviewMouseRightButtonUp;
            base.OnDetaching();
        }

        private void AssociatedObject_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Outside edit mode the event passes through untouched, so the editor and grid keep
            // their usual right-click handling.
            if (this.AssociatedObject.IsEditorActive)
            {
                this.grid = this.grid ?? this.AssociatedObject.GetVisualAncestor<Grid>();
                // The check that the menu is closed avoids reopening a menu that is already shown.
                if (this.grid != null && this.grid.ContextMenu != null && !this.grid.ContextMenu.IsOpen)
                {
                    this.grid.ContextMenu.IsOpen = true;
                }

                e.Handled = true;
            }
        }
    }
}
