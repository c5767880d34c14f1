/*
 * Gives a text element a copy context menu. On attach it looks up the CopyableContextMenu
 * resource, wires its first item's Click to put the element's text on the clipboard, and sets the
 * menu as the element's ContextMenu. A Run, the Melnotro TextBlock alias and LinkButton are
 * handled, each read differently.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interactivity;
using Melnotro.Controls.Wpf;
using TextBlock = Melnotro.Controls.Wpf.TextBlock;

namespace Melnotro.License.FrameViews.Behaviors
{
    internal class CopyableBehavior
        : Behavior<DependencyObject>
    {
        protected override void OnAttached()
        {
            base.OnAttached();

            var contextMenu = GenerateContextMenu();
            if (contextMenu != null)
            {
                ((System.Windows.Controls.MenuItem)contextMenu.Items[0]).Click += Item_Click;
                SetContextMenu(contextMenu);
            }
        }

        private void Item_Click(object sender, RoutedEventArgs e)
        {
            CopyTextToClipboard();
        }

        private Melnotro.Controls.Wpf.ContextMenu GenerateContextMenu()
        {
            var isRun = AssociatedObject is Run;
            var element =
                isRun
                    ? ((Run)AssociatedObject).Parent as FrameworkElement
                    : AssociatedObject as FrameworkElement;
            // A Run is not a FrameworkElement, so the lookup starts at its parent. Null comes back
            // when there is no FrameworkElement to search from or the resource is not this
            // ContextMenu type, and then OnAttached leaves the menu unset.
            return element?.FindResource("CopyableContextMenu") as Melnotro.Controls.Wpf.ContextMenu;
        }

        private void SetContextMenu(Melnotro.Controls.Wpf.ContextMenu contextMenu)
        {
            if (AssociatedObject == null)
                return;

            // Run is a content element with its own ContextMenu property, so it needs a separate
            // branch from FrameworkElement.
            if (AssociatedObject is Run run)
                run.ContextMenu = contextMenu;

            if (AssociatedObject is FrameworkElement element)
                element.ContextMenu = contextMenu;
        }

        private void CopyTextToClipboard()
        {
            if (AssociatedObject == null)
                return;

            // A Run or TextBlock supplies its Text directly. Any other associated object is cast
            // to LinkButton, and its Content is converted with ToString.
            var text =
                AssociatedObject is not Run run
                    ? AssociatedObject is TextBlock tb
                        ? tb.Text
                        : ((LinkButton)AssociatedObject).Content.ToString()
                    : run.Text;

            Clipboard.SetText(text);
        }
    }
}
