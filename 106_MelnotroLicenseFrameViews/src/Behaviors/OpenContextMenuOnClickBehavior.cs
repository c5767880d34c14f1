/*
 * Opens a button's own ContextMenu on a normal click, placing it directly below the button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;

namespace Melnotro.License.FrameViews.Behaviors
{
    public class OpenContextMenuOnClickBehavior
        : Behavior<ButtonBase>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.Click += AssociatedObject_Click;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();
            AssociatedObject.Click -= AssociatedObject_Click;
        }

        private void AssociatedObject_Click(object sender, RoutedEventArgs e)
        {
            // Returns without opening anything when the sender is not a FrameworkElement, has no
            // context menu, or the menu has no items.
            if (!(sender is FrameworkElement element) || element.ContextMenu is not { } contextMenu ||
                !contextMenu.HasItems)
            {
                return;
            }

            contextMenu.PlacementTarget = element;
            contextMenu.Placement = PlacementMode.Bottom;
            // With StaysOpen set to false, a click outside the menu closes it.
            contextMenu.StaysOpen = false;
            contextMenu.IsOpen = true;
        }
    }
}
