/*
 * Shows one node of a layer tree, with the expanded parts of the tree laid out as rows in the
 * owning LayersTreeListView's flat Nodes list. Each node keeps its own Children and a read-only
 * Nodes view of them. Its navigation properties walk the tree in display order, and the view uses
 * them to count and place descendant rows. Expanding or collapsing goes through the view's
 * SetIsExpanded, which writes the state back through AssignIsExpanded. When ChildrenSource raises
 * changes, the node inserts rows, removes one child with its rows, or rebuilds all its children
 * while keeping their visibility, the expanded groups and the selection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews.Contracts;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Controls.TreeListViews;

public class LayerTreeNode : global::Melnotro.Controls.Wpf.NotifyPropertyChangedBase
{
    /// <summary>
    /// Owning view; its flat Nodes list holds the rows that this node and its descendants occupy.
    /// </summary>
    private readonly LayersTreeListView treeListView;

    /// <summary>
    /// Data is fixed for the node's lifetime, and Nodes wraps the same Children list, so both show
    /// the same items. A new node is selectable until the view marks it otherwise.
    /// </summary>
    public LayerTreeNode(LayersTreeListView treeListView, object? data = null)
    {
        this.Data = data;
        this.treeListView = treeListView;
        this.Children = new LayerTreeNodeCollection(this);
        this.Nodes = new ReadOnlyCollection<LayerTreeNode>(this.Children);
        this.IsSelectable = true;
    }

    public LayersTreeListView Tree => this.treeListView;

    public LayerTreeNode? Parent { get; set; }

    /// <summary>
    /// Position among the parent's children; NextNode relies on it to find the following sibling,
    /// so it must match the node's place in Parent.Nodes.
    /// </summary>
    public int Index { get; set; }

    public object? Data { get; }

    public bool IsSelectable { get; set; }
    
    private bool isStealthy;
    
    /// <summary>
    /// Stealthy means the node doesn't affect the UI itself with it's own representation, but it could affect it's parent nodes.
    /// </summary>
    public bool IsStealthy
    {
        get => this.isStealthy;
        // Visibility is collapsed before the flag is stored, because once the flag is set the
        // Visibility setter ignores every change. Clearing the flag leaves Visibility as it was.
        set
        {
            if (value)
            {
                this.Visibility = Visibility.Collapsed;
            }

            this.isStealthy = value;
        }
    }

    private bool isExpanded;
    private global::System.Collections.Specialized.INotifyCollectionChanged? childrenSource;
    
    private Visibility visibility;

    /// <summary>
    /// Gets or sets an node visibility
    /// </summary>
    public Visibility Visibility
    {
        get => this.visibility;
        // While the node is stealthy the value is dropped without a change notification, so
        // searches and rebuilds cannot show the node again.
        set 
        { 
            if (this.IsStealthy)
            {
                return;
            }

            this.visibility = value;
            this.OnPropertyChanged(nameof(this.Visibility));
        }
    }

    public global::System.Collections.Specialized.INotifyCollectionChanged? ChildrenSource
    {
        get => this.childrenSource;
        // The old source is unsubscribed first so the node has one handler at a time; assigning
        // null only detaches, which ClearChildren relies on.
        set
        {
            if (this.childrenSource is not null)
            {
                this.childrenSource.CollectionChanged -= this.ChildrenChanged;
            }

            this.childrenSource = value;
            if (this.childrenSource is not null)
            {
                this.childrenSource.CollectionChanged += this.ChildrenChanged;
            }
        }
    }

    private void ChildrenChanged(object? sender, global::System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        switch (e.Action)
        {
            case global::System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                if (e.NewItems is not null)
                {
                    // New rows go under this node's row; for the view's hidden root, which has no
                    // row, rowIndex is -1. Example: with this node at row 4, a NewStartingIndex of
                    // 2 and two items, the rows land at 7 and 8.
                    var index = e.NewStartingIndex;
                    var rowIndex = this.treeListView.Nodes.IndexOf(this);
                    foreach (var obj in e.NewItems)
                    {
                        this.treeListView.InsertNewNode(this, obj, rowIndex, index);
                        index++;
                    }
                }

                break;
            case global::System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                // Only the single child at OldStartingIndex is removed, and only when that index
                // still exists.
                if (this.Children.Count > e.OldStartingIndex)
                {
                    RemoveChildAt(e.OldStartingIndex);
                }

                break;
            case global::System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
            case global::System.Collections.Specialized.NotifyCollectionChangedAction.Move:
            case global::System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                // Replace, Move and Reset rebuild every child, so the selected data is captured
                // first because the rebuild replaces the node objects.
                object? selectedData = (this.treeListView.SelectedItem as LayerTreeNode)?.Data;
                this.treeListView.BeginInit(); // To disable Desired Focus Tracking...
                try
                {
                    // We will recreate whole tree for now...
                    var visibilityCache = new Dictionary<object, Visibility>();
                    // Visibility is remembered per Data; when Data repeats, the first child's
                    // value wins.
                    for (int i = 0; i < this.Nodes.Count; i++)
                    {
                        if (!visibilityCache.ContainsKey(this.Nodes[i].Data))
                        {
                            visibilityCache.Add(this.Nodes[i].Data, this.Nodes[i].Visibility);
                        }
                    }

                    HashSet<string> groupsToExpand = new(StringComparer.InvariantCultureIgnoreCase);
                    // Expanded groups are recorded by Identity, compared case-insensitively, so
                    // the recreated group nodes with the same Identity can be expanded again.
                    while (this.Children.Count > 0)
                    {
                        var item = RemoveChildAt(0);
                        if (item.IsExpanded)
                        {
                            // Since we recreate whole tree, store all groups that was expanded, lo later expand' em.
                            if (item.Data is IGroupLayerCollection group && !groupsToExpand.Contains(group.Identity))
                            {
                                groupsToExpand.Add(group.Identity);
                            }
                        }
                    }

                    // Group nodes are recreated only for group sources, since all their children
                    // were just removed.
                    this.treeListView.CreateChildrenNodes(this, this.Data is IGroupLayerSourceCollection);

                    for (int i = 0; i < this.Children.Count; i++)
                    {
                        if (visibilityCache.ContainsKey(this.Children[i].Data))
                        {
                            this.Children[i].Visibility = visibilityCache[this.Children[i].Data];
                        }
                    }

                    // Selection moves to the first row whose Data equals the earlier selection, or
                    // clears when nothing matches.
                    var itemToFocus = this.treeListView.Nodes.FirstOrDefault(x => Equals(x.Data, selectedData));
                    this.treeListView.SelectedItem = itemToFocus;

                    foreach (var node in this.Children.Where(node => node.Data is IGroupLayerCollection group && groupsToExpand.Contains(group.Identity)))
                    {
                        node.IsExpanded = true;
                    }

                    if (itemToFocus is null)
                    {
                        // This break leaves the switch with no pending focus; the finally block
                        // still ends initialization.
                        break;
                    }

                    this.treeListView.PendingFocusNode = itemToFocus;
                }
                finally
                {
                    this.treeListView.EndInit(); // To disable Desired Focus Tracking... 
                }
                break;
        }

        // HasChildren is refreshed after every action so that IsExpandable follows the current
        // child count.
        this.HasChildren = this.Children.Count > 0;
        this.OnPropertyChanged(nameof(this.IsExpandable));
    }

    public Collection<LayerTreeNode> Children { get; }

    public ReadOnlyCollection<LayerTreeNode> Nodes { get; }

    public bool HasChildren { get; set; }

    public bool IsExpandedOnce { get; set; }

    /// <summary>
    /// True when children are reported but not yet created, or when child nodes already exist.
    /// Example: HasChildren true and never expanded gives true; after a first expansion that
    /// created no children it gives false.
    /// </summary>
    public bool IsExpandable => (this.HasChildren && !this.IsExpandedOnce) || this.Nodes.Count > 0;

    public bool IsExpanded
    {
        get => this.isExpanded;
        // Equal values return early. Otherwise the view inserts or removes rows and sets the
        // backing field through AssignIsExpanded before both notifications are raised.
        set
        {
            if (value == this.IsExpanded)
            {
                return;
            }

            this.treeListView.SetIsExpanded(this, value);
            this.OnPropertyChanged(nameof(this.IsExpanded));
            this.OnPropertyChanged(nameof(this.IsExpandable));
        }
    }

    /// <summary>
    /// A node without a parent, such as the view's hidden root, is level -1, so top-level rows are
    /// level 0.
    /// </summary>
    public int Level => this.Parent is null ? -1 : this.Parent.Level + 1;

    /// <summary>
    /// Following sibling, or null for the last child or a parentless node.
    /// </summary>
    public LayerTreeNode? NextNode
    {
        get
        {
            if (this.Parent is not null)
            {
                var index = this.Index;
                if (index < this.Parent.Nodes.Count - 1)
                {
                    return this.Parent.Nodes[index + 1];
                }
            }

            return null;
        }
    }

    /// <summary>
    /// Climbs the ancestors until one has a following sibling; null when none does.
    /// </summary>
    internal LayerTreeNode? BottomNode
    {
        get
        {
            if (this.Parent is not null)
            {
                return this.Parent.NextNode ?? this.Parent.BottomNode;
            }

            return null;
        }
    }

    /// <summary>
    /// Successor in pre-order over expanded nodes: the first child when expanded, else the next
    /// sibling, else the nearest ancestor's next sibling.
    /// </summary>
    public LayerTreeNode? NextVisibleNode
    {
        get
        {
            if (this.IsExpanded && this.Nodes.Count > 0)
            {
                return this.Nodes[0];
            }

            return this.NextNode ?? this.BottomNode;
        }
    }

    /// <summary>
    /// Lazily yields display-order successors until one sits at this node's level or above, which
    /// means the walk has left the subtree. Example: an expanded level-0 node with children A
    /// (collapsed) and B yields A and B, then stops at the next level-0 node.
    /// </summary>
    public IEnumerable<LayerTreeNode> AllVisibleChildren
    {
        get
        {
            var level = this.Level;
            var node = this;
            while (true)
            {
                node = node.NextVisibleNode;
                if (node is null || node.Level <= level)
                {
                    break;
                }

                yield return node;
            }
        }
    }

    /// <summary>
    /// Walks the subtree again on every read.
    /// </summary>
    public int VisibleChildrenCount => this.AllVisibleChildren.Count();

    private LayerTreeNode RemoveChildAt(int index)
    {
        var node = this.Children[index];

        // The rows of the node and its visible descendants are dropped while the node is still in
        // Children, because the row count walks sibling and parent links that the removal shifts.
        this.treeListView.DropChildrenRows(node, true);
        ClearChildren(node);
        this.Children.RemoveAt(index);
        return node;
    }

    private void ClearChildren(LayerTreeNode node)
    {
        // Detaching every source in the subtree stops removed nodes from reacting to later
        // collection changes.
        node.ChildrenSource = null;
        foreach (var child in node.Children)
        {
            ClearChildren(child);
        }
    }

    /// <summary>
    /// Sets only the backing field, with no rows and no notifications; the view's SetIsExpanded
    /// calls it so the IsExpanded setter does not recurse.
    /// </summary>
    public void AssignIsExpanded(bool value)
    {
        this.isExpanded = value;
    }
}
