/*
 * Hosts the assembly tree with multi-selection behaviour applied at construction and scrolls each
 * selected item into view. On Release it unsubscribes the view model from the notification
 * publisher before dropping both; Reload does nothing.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Designer.MultiBoardAssembly.Contracts;
using MultiBoardAssembly.DocumentPanel.Common;
using MultiBoardAssembly.DocumentPanel.Contracts;
using RT_MBA.Notifications;

namespace MultiBoardAssembly.DocumentPanel.Views.MultiboardAssemblyTree
{
    public partial class MultiboardAssemblyTreeControl : UserControl, IView
    {
        public IMBA_NotificationPublisher NotificationPublisher { get; set; }

        public MultiboardAssemblyTreeControl()
        {
            InitializeComponent();

            MultiSelectTreeViewBehaviour.Apply(treeView);
        }

        public void Reload()
        {
        }

        /// <summary>
        /// Brings the selected tree item into view.
        /// </summary>
        private void TreeView_ItemSelected(object sender, RoutedEventArgs e)
        {
            // OriginalSource is the item that was selected; marking the event handled stops it
            // reaching further handlers.
            TreeViewItem item = e.OriginalSource as TreeViewItem;
            if (item != null)
            {
                item.BringIntoView();
                e.Handled = true;
            }
        }

        public void Release()
        {
            var viewModel = DataContext as IAssemblyTreeViewModel;

            // This runs before DataContext is cleared, since the view model is read from it; the
            // publisher is then dropped, so a second Release does nothing.
            NotificationPublisher?.Unsubscribe(viewModel as IMBA_NotificationSubscriber);

            NotificationPublisher = null;

            // Release artifacts
            DataContext = null;
        }
    }
}
