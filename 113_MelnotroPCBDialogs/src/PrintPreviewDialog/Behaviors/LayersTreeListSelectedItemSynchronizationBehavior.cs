/*
 * Keeps a LayersTreeListView's selection in step with a bindable SelectedNode. When the bound
 * value changes, the row whose node data equals it is selected and its row container gets keyboard
 * focus.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Behaviors
{
    public class LayersTreeListSelectedItemSynchronizationBehavior: Behavior<LayersTreeListView>
    {
        public static readonly DependencyProperty SelectedNodeProperty =
            DependencyProperty.Register(nameof(SelectedNode), typeof(object), typeof(LayersTreeListSelectedItemSynchronizationBehavior), 
                new PropertyMetadata(null, OnSelectedNodeChanged));

        public object SelectedNode
        {
            get => GetValue(SelectedNodeProperty);
            set => SetValue(SelectedNodeProperty, value);
        }

        LayersTreeListView LayersTreeListView => AssociatedObject;

        static void OnSelectedNodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var behavior = (LayersTreeListSelectedItemSynchronizationBehavior)d;
            var listView = behavior.LayersTreeListView;
            // Returns early when the behaviour is not yet attached, or when the list's selected
            // node already equals the new value.
            if (listView is null || listView.SelectedNode == e.NewValue)
            {
                return;
            }

            // Each LayerTreeNode's Data is compared with the new value using ==; when nothing
            // matches, the selection stays as it was.
            var node = listView?.Items.OfType<LayerTreeNode>().FirstOrDefault(x => x.Data == e.NewValue);
            if (node is not null)
            {
                listView.SelectedItem = node;
                ((ListViewItem)listView.ItemContainerGenerator.ContainerFromItem(listView.SelectedItem))?.Focus();
            }
        }
    }
}
