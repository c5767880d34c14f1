/*
 * Builds a list box whose items become selected on a left-button press without going through the
 * base item's own mouse handlers. The container override makes every generated item a
 * ListBoxItemExtended. The empty overrides keep ListBoxItem's own click handling, including the
 * right-click case, from running.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melnotro.Edp.Search.Common.View.Controls
{
    public class ListBoxExtended : System.Windows.Controls.ListBox
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ListBoxItemExtended();
        }
    }

    public class ListBoxItemExtended : System.Windows.Controls.ListBoxItem
    {
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            // Selection is set here, before the base preview handling, because the normal
            // left-button handler below does nothing.
            this.IsSelected = true;
            base.OnPreviewMouseLeftButtonDown(e);
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            //prevent selection
        }
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            //prevent selection
        }
    }
}
