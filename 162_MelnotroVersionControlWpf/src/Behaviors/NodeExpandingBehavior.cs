/*
 * Expands the nodes of the grid's tree list view whenever the items source changes, and selects a
 * row as soon as it starts expanding. The NodeExpanding subscription is made on Loaded, using
 * whatever view the grid has at that moment. Detaching unsubscribes from the view present at that
 * time.
 */
using System.Windows;

using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

using Melnotro.Controls.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces.Tree;


namespace Melnotro.VersionControl.Wpf.Behaviors
{
	/// <summary>
	/// Expands all nodes in a tree list view recursively.
	/// The default configuration only expands the first node.
	/// </summary>
	public class NodeExpandingBehavior : Behavior<Grid>
	{
		protected override void OnAttached()
		{
			base.OnAttached();
			AssociatedObject.ItemsSourceChanged += OnAssociatedObjectItemsSourceChanged;

			AssociatedObject.Loaded += OnAssociatedObjectLoaded;
		}

		private void OnAssociatedObjectLoaded(object sender, RoutedEventArgs e)
		{
			if (AssociatedObject.View is TreeListView tlv)
			{
				tlv.NodeExpanding += OnTreeListViewNodeExpanding;
			}
		}

		protected override void OnDetaching()
		{
			AssociatedObject.ItemsSourceChanged -= OnAssociatedObjectItemsSourceChanged;
			AssociatedObject.Loaded -= OnAssociatedObjectLoaded;

			if (AssociatedObject.View is TreeListView tlv)
			{
				tlv.NodeExpanding -= OnTreeListViewNodeExpanding;
			}

			base.OnDetaching();
		}

		private void OnAssociatedObjectItemsSourceChanged(object sender, ItemsSourceChangedEventArgs e)
		{
			if (AssociatedObject.View is TreeListView tlv)
			{
				// Expansion starts at the root nodes and descends recursively through every branch
				// that is expanded.
				Expand(tlv.Nodes);
			}
		}

		private void Expand(TreeListNodeCollection nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				// A node stays collapsed if it, or its first child, holds an IPreviewTreeItem. Its
				// subtree is then not visited, so deeper nodes under it are not expanded.
				if (node.HasChildren && !(node.Content is IPreviewTreeItem) &&
					!(node.Nodes[0].Content is IPreviewTreeItem))
				{
					node.IsExpanded = true;
					Expand(node.Nodes);
				}
			}
		}

		private void OnTreeListViewNodeExpanding(object sender, TreeListNodeAllowEventArgs e)
		{
			// Expanding a node also makes its row the grid's selected item.
			AssociatedObject.SelectedItem = e.Row;
		}
	}
}
