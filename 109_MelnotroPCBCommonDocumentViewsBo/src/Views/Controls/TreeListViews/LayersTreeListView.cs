/*
 * Flattens a hierarchical layer source into treeViewListNodes, the list's ItemsSource, with one
 * LayerTreeNode per row wrapping a data item. Setting HierarchicalItemSource clears everything and
 * rebuilds from the hidden root: top-level items become its children, group collections get group
 * nodes, and every row is then marked expanded. Expanding a node builds its child nodes the first
 * time and later only reinserts their rows. Collapsing removes the rows of its visible
 * descendants. Rows always go in directly after the parent's row, in reverse order, so they end up
 * in source order. Search works on the generated row containers, and selection copies the selected
 * node's Data into SelectedNode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Controls.TreeListViews;

/// <summary>
/// The board configuration panel's layer tree, the same control as the print preview's layer tree
/// of part 113 (PrintPreviewDialog.Controls.TreeListViews), over this panel's layer view models.
/// Shows a tree as a flat list. treeViewListNodes holds one row per shown node in depth-first
/// order. Every node hangs under internalTreeViewListRoot, which is never inserted as a row itself.
/// </summary>
public class LayersTreeListView : global::Melnotro.Controls.Wpf.ListView, global::Melnotro.Controls.Wpf.ISearchable
{
    /// <summary>
    /// The change callback rebuilds all rows; a null source leaves the list empty.
    /// </summary>
    public static readonly DependencyProperty HierarchicalItemSourceProperty = DependencyProperty.Register(
        nameof(HierarchicalItemSource),
        typeof(IEnumerable),
        typeof(LayersTreeListView),
        new PropertyMetadata(null, OnHierarchicalSourceChanged));

    public static readonly DependencyProperty SelectedNodeProperty = DependencyProperty.Register(
        nameof(SelectedNode),
        typeof(object),
        typeof(LayersTreeListView),
        new PropertyMetadata());

    /// <summary>
    /// Each change runs Search with the new text; null or empty text only clears highlights and
    /// shows every generated row.
    /// </summary>
    public static readonly DependencyProperty SearchTextProperty = DependencyProperty.Register(
        "SearchText", typeof(string), typeof(LayersTreeListView), new PropertyMetadata(null, OnSearchTextChanged));

    private static void OnSearchTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var searchableView = d as LayersTreeListView;
        searchableView?.Search(e.NewValue?.ToString());
    }

    public string SearchText 
    { 
        get => (string?)GetValue(SearchTextProperty); 
        set => SetValue(SearchTextProperty, value); 
    }

    /// <summary>
    /// Row order must stay depth-first over expanded nodes, because every insert and remove below
    /// finds its place by row index.
    /// </summary>
    private readonly global::Melnotro.Controls.Wpf.ObservableCollectionEx<LayerTreeNode> treeViewListNodes;
    /// <summary>
    /// IndexOf never finds this root, so its rowIdx is -1 and rowIdx + 1 puts its children at row
    /// 0.
    /// </summary>
    private readonly LayerTreeNode internalTreeViewListRoot;
    /// <summary>
    /// Cleared once containers are generated; nothing else reads it here.
    /// </summary>
    private LayerTreeNode? pendingFocusTreeListNode;

    public LayersTreeListView()
    {
        this.treeViewListNodes = new global::Melnotro.Controls.Wpf.ObservableCollectionEx<LayerTreeNode>();
        this.internalTreeViewListRoot = new LayerTreeNode(this);
        this.ItemsSource = this.treeViewListNodes;
        this.ItemContainerGenerator.StatusChanged += this.OnContainerChangeStatus;
    }

    public object SelectedNode
    {
        get => this.GetValue(SelectedNodeProperty);
        set => this.SetValue(SelectedNodeProperty, value);
    }

    public IEnumerable HierarchicalItemSource
    {
        get => (IEnumerable)this.GetValue(HierarchicalItemSourceProperty);
        set => this.SetValue(HierarchicalItemSourceProperty, value);
    }

    public LayerTreeNode? PendingFocusNode
    {
        get => this.pendingFocusTreeListNode;
        set => this.pendingFocusTreeListNode = value;
    }

    public global::Melnotro.Controls.Wpf.ObservableCollectionEx<LayerTreeNode> Nodes => this.treeViewListNodes;

    private static void OnHierarchicalSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not LayersTreeListView treeListView)
        {
            return;
        }
        
        // Both the rows and the root's child nodes are cleared, so nodes from the old source don't
        // survive the rebuild.
        treeListView.ClearNodes();
        if (e.NewValue is not null)
        {
            treeListView.CreateHierarchy();
        }
    }

    private void ClearNodes()
    {
        this.treeViewListNodes.Clear();
        this.internalTreeViewListRoot.Children.Clear();
    }

    /// <summary>
    /// Appends to the root's children without clearing them; the source-change callback clears
    /// first.
    /// </summary>
    public void CreateHierarchy()
    {
        CreateHierarchy(this.internalTreeViewListRoot);
    }

    protected override DependencyObject GetContainerForItemOverride()
    {
        return new TreeListViewItem();
    }

    protected override bool IsItemItsOwnContainerOverride(object item)
    {
        return item is TreeListViewItem;
    }

    /// <summary>
    /// The base gets the node's Data rather than the node, so item templates work on the layer view
    /// model while the container keeps the node in Node.
    /// </summary>
    protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
    {
        if (element is TreeListViewItem listViewItem)
        {
            if (item is LayerTreeNode treeListNode)
            {
                base.PrepareContainerForItemOverride(element, treeListNode.Data);

                listViewItem.Node = treeListNode;
                listViewItem.SetBinding(UIElement.VisibilityProperty, "Visibility");
                // Header nodes are built unselectable, so their rows can't take keyboard focus.
                if (!treeListNode.IsSelectable)
                {
                    listViewItem.Focusable = false;
                }
            }
        }
    }

    private void OnContainerChangeStatus(object? sender, EventArgs e)
    {
        if (this.ItemContainerGenerator.Status == global::System.Windows.Controls.Primitives.GeneratorStatus.ContainersGenerated &&
            this.pendingFocusTreeListNode is not null)
        {
            // The TreeListView doesn't support selected node focusing.
            this.pendingFocusTreeListNode = null;
        }
    }
    
    /// <summary>
    /// Example: source items A, B, C under the root (rowIdx -1) are inserted as C, B, A at row 0,
    /// which leaves A, B, C in order. Group collections get their group nodes as children only, not
    /// as rows.
    /// </summary>
    private void CreateHierarchy(LayerTreeNode root)
    {
        var childrenSource = GetChildren(root);
        if (childrenSource is not null)
        {
            var rowIdx = treeViewListNodes.IndexOf(root);
            root.ChildrenSource = childrenSource as System.Collections.Specialized.INotifyCollectionChanged;

            var groups = new List<LayerTreeNode>();
            foreach (var row in childrenSource)
            {
                var child = new LayerTreeNode(this, row);
                if (row is IGroupLayerSourceCollection groupSource)
                {
                    var newGroups = CreateSubGroups(child, groupSource);

                    groups.AddRange(newGroups);
                }
                else
                {
                    child.HasChildren = HasChildren(child);
                }

                root.Children.Add(child);
            }

            // The using declaration holds back change notifications until the end of this block,
            // which also covers both expansion loops below.
            using var supressChanges = this.treeViewListNodes.DeclareSuppressChangeEventsBlock();
            for (int idx = root.Children.Count - 1; idx >= 0; idx--)
            {
                var node = root.Children[idx];
                this.treeViewListNodes.Insert(rowIdx + 1, node);
            }

            // Iterates over a snapshot, so rows added while nodes expand don't disturb the loop.
            foreach (var node in this.treeViewListNodes.ToArray())
            {
                node.IsExpanded = true;
            }

            // Group nodes are not rows yet; they are only marked expanded here.
            foreach (var node in groups)
            {
                node.IsExpanded = true;
            }
        }
    }

    /// <summary>
    /// Builds one node per group, wrapping that group's layers, under child, and returns them for
    /// the caller to expand. An empty group list leaves child without children. AreGroupsHidden
    /// marks every new node stealthy.
    /// </summary>
    private List<LayerTreeNode> CreateSubGroups(LayerTreeNode child, IGroupLayerSourceCollection groupSource)
    {
        var result = new List<LayerTreeNode>();
        var groups = groupSource.GetGroups();
        child.HasChildren = groups.Length > 0;

        foreach (var group in groups)
        {
            var node = new LayerTreeNode(this, groupSource.GetLayersForGroup(group));
            if (groupSource.AreGroupsHidden)
            {
                node.IsStealthy = true;
            }

            result.Add(node);
            child.Children.Add(node);
        }

        return result;
    }

    /// <summary>
    /// The hidden root always counts as having children; any other node does only when its data is
    /// a layer collection.
    /// </summary>
    private bool HasChildren(LayerTreeNode root)
    {
        if (ReferenceEquals(root, this.internalTreeViewListRoot))
        {
            return true;
        }

        return (root.Data is ILayerCollectionTreeItem);
    }

    /// <summary>
    /// A null result marks a leaf: data that is not a layer collection has nothing to expand.
    /// </summary>
    private IEnumerable? GetChildren(LayerTreeNode treeListNode)
    {
        if (ReferenceEquals(treeListNode, this.internalTreeViewListRoot))
        {
            return this.HierarchicalItemSource;
        }
        
        return ((treeListNode.Data as ILayerCollectionTreeItem)?.Layers);
    }

    /// <summary>
    /// The first expansion sets the flag before building, because CreateChildrenNodes inserts rows
    /// only for an expanded node. Collapsing keeps the child nodes, so later expansions take the
    /// IsExpandedOnce branch and only reinsert their rows.
    /// </summary>
    public void SetIsExpanded(LayerTreeNode layerTreeNode, bool value)
    {
        if (value)
        {
            if (!layerTreeNode.IsExpandedOnce)
            {
                layerTreeNode.IsExpandedOnce = true;
                layerTreeNode.AssignIsExpanded(true);
                CreateChildrenNodes(layerTreeNode);
            }
            else
            {
                layerTreeNode.AssignIsExpanded(true);
                CreateChildrenRows(layerTreeNode);
            }
        }
        else
        {
            DropChildrenRows(layerTreeNode, false);
            layerTreeNode.AssignIsExpanded(false);
        }
    }

    /// <summary>
    /// For a group collection, no layer nodes are added. The group nodes from CreateSubGroups stay
    /// as they are, or are built again when restoreGroups is set. Other header-bearing collections
    /// get an unselectable leaf header node first, then one node per source item.
    /// </summary>
    public void CreateChildrenNodes(LayerTreeNode layerTreeNode, bool restoreGroups = false)
    {
        var childrenSource = GetChildren(layerTreeNode);
        if (childrenSource is not null)
        {
            var rowIdx = this.treeViewListNodes.IndexOf(layerTreeNode);

            layerTreeNode.ChildrenSource = childrenSource as System.Collections.Specialized.INotifyCollectionChanged;
            bool containGroupsInside = layerTreeNode.Data is IGroupLayerSourceCollection;
            if (!containGroupsInside && layerTreeNode.Data is ILayerTreeWithHeader withHeader)
            {
                var layerHeaderNode = new LayerTreeNode(this, new LayersTreeListHeader(layerTreeNode.Data));
                layerHeaderNode.HasChildren = false;
                layerTreeNode.Children.Add(layerHeaderNode);
                layerHeaderNode.IsSelectable = false;
            }

            if (containGroupsInside)
            {
                if (restoreGroups)
                {
                    this.CreateSubGroups(layerTreeNode, (IGroupLayerSourceCollection)layerTreeNode.Data);
                }
            }
            else
            {
                foreach (var row in childrenSource)
                {
                    var node = new LayerTreeNode(this, row);
                    node.HasChildren = HasChildren(node);

                    layerTreeNode.Children.Add(node);
                }
            }

            // Only direct children become rows, and only when the node is expanded and has a row
            // itself. Stealthy nodes are expanded as they are inserted, so their layers show
            // without a visible group row being opened.
            if (layerTreeNode.IsExpanded && rowIdx >= 0)
            {
                var children = layerTreeNode.Children.ToArray();
                using var supressChanges = this.treeViewListNodes.DeclareSuppressChangeEventsBlock();
                for (int idx = children.Length - 1; idx >= 0; idx--)
                {
                    var node = children[idx];
                    this.treeViewListNodes.Insert(rowIdx + 1, node);
                    if (node.IsStealthy && !node.IsExpanded)
                    {
                        node.IsExpanded = true;
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Inserts every visible descendant, as AllVisibleChildren lists them, right after the node's
    /// row. The hidden root is allowed without a row and inserts from row 0.
    /// </summary>
    private void CreateChildrenRows(LayerTreeNode layerTreeNode)
    {
        var rowIdx = this.treeViewListNodes.IndexOf(layerTreeNode);

        if (rowIdx < 0 && !ReferenceEquals(layerTreeNode, this.internalTreeViewListRoot))
        {
            return;
        }

        var nodes = layerTreeNode.AllVisibleChildren.ToArray();
        using var supressChanges = this.treeViewListNodes.DeclareSuppressChangeEventsBlock();
        for (int idx = nodes.Length - 1; idx >= 0; idx--)
        {
            var node = nodes[idx];
            this.treeViewListNodes.Insert(rowIdx + 1, node);
        }
    }

    /// <summary>
    /// rowIndex is the parent's row, and an index out of range appends. Example: parent at row 4
    /// and index 2 puts the new row at 7. The count covers direct children only, so the rows match
    /// only while the siblings before index show no rows of their own.
    /// </summary>
    public void InsertNewNode(LayerTreeNode parent, object data, int rowIndex, int index)
    {
        var newNode = new LayerTreeNode(this, data);
        if (index >= 0 && index < parent.Children.Count)
        {
            parent.Children.Insert(index, newNode);
        }
        else
        {
            index = parent.Children.Count;
            parent.Children.Add(newNode);
        }

        this.treeViewListNodes.Insert(rowIndex + index + 1, newNode);
    }

    /// <summary>
    /// Example: a node at row 3 with two visible descendants loses rows 4 and 5, or rows 3 to 5
    /// when removeParent is set. Removing at a fixed index works because each removal shifts the
    /// next row up into place.
    /// </summary>
    public void DropChildrenRows(LayerTreeNode child, bool removeParent)
    {
        int rowIdx = this.treeViewListNodes.IndexOf(child);
        if (rowIdx < 0 && !ReferenceEquals(child, this.internalTreeViewListRoot))
        {
            return;
        }

        int count = child.VisibleChildrenCount;
        if (removeParent)
        {
            count++;
        }
        else
        {
            rowIdx++;
        }

        using var supressChanges = this.treeViewListNodes.DeclareSuppressChangeEventsBlock();
        for (int c = 0; c < count; c++)
        {
            this.treeViewListNodes.RemoveAt(rowIdx);
        }
    }

    /// <summary>
    /// SelectedNode gets the selected node's Data, or null when the selection is not a
    /// LayerTreeNode.
    /// </summary>
    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
        if (e.Property?.Name == nameof(base.SelectedItem))
        {
            SelectedNode = (SelectedItem as LayerTreeNode)?.Data;
        }

        base.OnPropertyChanged(e);
    }

    public bool CanHighlightSearchResults => true;

    /// <summary>
    /// Only rows with generated containers take part. The first pass clears highlights and shows
    /// them all, so an empty search restores the full list. With text, rows with no highlighted
    /// match are collapsed. Always returns true.
    /// </summary>
    public bool Search(string? searchText)
    {
        var treeItems = this.GetListItems();

        foreach (var item in treeItems)
        {
            List<FrameworkElement> allItemElements = new List<FrameworkElement>();
            allItemElements.AddRange(item.FindVisualChildren<FrameworkElement>(global::Melnotro.Controls.Wpf.PanelProperties.ElementSearchable,
                                                                               global::Melnotro.Controls.Wpf.PanelProperties.AcceptElementChildrenWhileTraversingVisualTree).ToList());

            global::Melnotro.Controls.Wpf.PanelProperties.ClearHighlighting(allItemElements);
            item.Node!.Visibility = Visibility.Visible;
            this.UpdateLayout();
        }

        // Hide items that do not contain searched text
        if (!string.IsNullOrEmpty(searchText))
        {
            foreach (var item in treeItems)
            {
                List<FrameworkElement> allItemElements = new List<FrameworkElement>();
                allItemElements.AddRange(item.FindVisualChildren<FrameworkElement>(global::Melnotro.Controls.Wpf.PanelProperties.ElementSearchable,
                                                                                   global::Melnotro.Controls.Wpf.PanelProperties.AcceptElementChildrenWhileTraversingVisualTree).ToList());

                // Clear and recreate Highlighting
                global::Melnotro.Controls.Wpf.PanelProperties.ClearHighlighting(allItemElements);

                var itemSearchResult = global::Melnotro.Controls.Wpf.PanelProperties.FilterWithHighlight(allItemElements, searchText);

                if (itemSearchResult.Count == 0)
                {
                    item.Node!.Visibility = Visibility.Collapsed;
                }
            }

            // A header row collapses when it doesn't match itself. It is shown again as soon as
            // one of its parent's nodes still has a visible container, so matching layers keep
            // their header.
            var itemsToAdjust = treeItems.Where(item => item.Node?.Data is LayersTreeListHeader)
                                          .Select(x => new
                                          {
                                              Header = x.Node!,
                                              Parent = x.Node!.Parent
                                          }).ToArray();

            foreach (var item in itemsToAdjust)
            {
                foreach (var child in item.Parent!.Nodes)
                {
                    if (this.ItemContainerGenerator.ContainerFromItem(child) is TreeListViewItem tlvItem &&
                        tlvItem.Visibility == Visibility.Visible)
                    {
                        if (ItemContainerGenerator.ContainerFromItem(item.Header) is TreeListViewItem headerContainer)
                        {
                            headerContainer.Node!.Visibility = Visibility.Visible;
                        }
                        break;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// ContainerFromItem returns null for items without a generated container, so those items are
    /// skipped.
    /// </summary>
    private List<TreeListViewItem> GetListItems()
    {
        var retList = new List<TreeListViewItem>();
        foreach (var item in this.Items)
        {
            if (this.ItemContainerGenerator.ContainerFromItem(item) is TreeListViewItem treeItem)
            {
                retList.Add(treeItem);
            }
        }

        return retList;
    }
}
