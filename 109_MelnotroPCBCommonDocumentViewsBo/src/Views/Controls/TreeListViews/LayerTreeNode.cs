/*
 * A node of a layer tree that LayersTreeListView shows as flat rows. It holds one data object, its
 * child nodes, and its expansion and visibility state, and it raises PropertyChanged for bindings.
 * Once a collection is assigned to ChildrenSource, the node mirrors that collection's changes.
 * Adds become tree insertions, removes drop the matching node and its rows, and replace, move or
 * reset rebuild every child while keeping visibility, group expansion and selection. The
 * navigation properties walk the tree in display order and treat Index as the node's position in
 * Parent.Nodes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Controls.TreeListViews
{
    public class LayerTreeNode : INotifyPropertyChanged
    {
        private readonly LayersTreeListView   treeListView;
        private          bool                 isExpanded;
        private          INotifyCollectionChanged childrenSource;
        private          Visibility           visibility;
        private          bool                 isStealthy;

        public LayerTreeNode(LayersTreeListView treeListView, object data = null)
        {
            Data          = data;
            this.treeListView = treeListView;
            // Children is built with this node as its argument, and Nodes is a read-only wrapper
            // over that same list, so it always reflects the current children.
            Children      = new LayerTreeNodeCollection(this);
            Nodes         = new ReadOnlyCollection<LayerTreeNode>(Children);
            IsSelectable  = true;
        }

        public LayersTreeListView Tree => treeListView;

        public LayerTreeNode Parent { get; set; }

        public int Index { get; set; }

        public object Data { get; }

        public bool IsSelectable { get; set; }
        
        #region Visibility
        
        /// <summary>
        /// Setting true collapses the node first and only then sets the flag, because the
        /// Visibility setter ignores writes once the node is stealthy. Setting false does not
        /// restore the earlier visibility, and no change notification is raised.
        /// </summary>
        public bool IsStealthy
        {
            get => isStealthy;
            set
            {
                if (value)
                {
                    Visibility = Visibility.Collapsed;
                }

                isStealthy = value;
            }
        }

        public Visibility Visibility
        {
            get
            {
                // Data flagged as hidden overrides the stored value, so such a node reads as
                // Collapsed whatever was assigned.
                if (Data is IFilterableLayer { IsHidden: true })
                {
                    return Visibility.Collapsed;
                }
                return visibility;
            }
            set
            {
                // While stealthy, every write is dropped, so a stealthy node stays collapsed.
                if (IsStealthy)
                {
                    return;
                }
                visibility = value;
                OnPropertyChanged(nameof(Visibility));
            }
        }

        #endregion
        

        #region Children notifications

        /// <summary>
        /// The old source is unsubscribed before the new one is subscribed, so the node listens to
        /// at most one source. Assigning null detaches it, which is how ClearChildren silences
        /// removed nodes.
        /// </summary>
        public INotifyCollectionChanged ChildrenSource
        {
            get => childrenSource;
            set
            {
                if (childrenSource != null)
                {
                    childrenSource.CollectionChanged -= ChildrenChanged;
                }

                childrenSource = value;

                if (childrenSource != null)
                {
                    childrenSource.CollectionChanged += ChildrenChanged;
                }
            }
        }

        private void ChildrenChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (e.NewItems != null)
                    {
                        // New items are inserted at consecutive child positions starting at
                        // NewStartingIndex. For example, two items with NewStartingIndex 3 go to
                        // positions 3 and 4. rowIndex is this node's position in the tree's flat
                        // row list.
                        int index    = e.NewStartingIndex;
                        int rowIndex = treeListView.Nodes.IndexOf(this);
                        foreach (object item in e.NewItems)
                        {
                            treeListView.InsertNewNode(this, item, rowIndex, index);
                            index++;
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    if (e.OldItems != null)
                    {
                        foreach (object item in e.OldItems)
                        {
                            // Items are matched by reference, and the search also reaches deeper
                            // descendants.
                            RemoveChildWithData(item);
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Reset:
                    {
                        // Selection is remembered by its data, because the selected node may be
                        // destroyed by the rebuild below.
                        object selectedData = (treeListView.SelectedItem as LayerTreeNode)?.Data;
                        // The finally block guarantees that EndInit pairs with BeginInit even if
                        // the rebuild throws.
                        treeListView.BeginInit();
                        try
                        {
                            // Keyed by Data rather than by node, since the nodes are recreated.
                            // The first entry is kept when data repeats.
                            Dictionary<object, Visibility> storedVisibility = new Dictionary<object, Visibility>(Nodes.Count);

                            //Collect visibility states
                            for (int i = 0; i < Nodes.Count; i++)
                            {
                                if (!storedVisibility.ContainsKey(Nodes[i].Data))
                                {
                                    storedVisibility.Add(Nodes[i].Data, Nodes[i].Visibility);
                                }
                            }
                            
                            // Group identities are compared case-insensitively when deciding what
                            // to re-expand.
                            HashSet<string> groupsToExpand = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);

                            // Taking index 0 repeatedly empties the list. Each removal also drops
                            // the child's rows and detaches the sources of its whole subtree.
                            while (Children.Count > 0)
                            {
                                LayerTreeNode childNode = RemoveChildAt(0);
                                if (childNode.IsExpanded && childNode.Data is IGroupLayerCollection childGroup)
                                {
                                    groupsToExpand.Add(childGroup.Identity);
                                }
                            }
                            // The second argument tells the tree whether this node's data is a
                            // group source collection.
                            treeListView.CreateChildrenNodes(this, Data is IGroupLayerSourceCollection);

                            //Restore visibility
                            for (int i = 0; i < Children.Count; i++)
                            {
                                if (storedVisibility.TryGetValue(Children[i].Data, out var visibility))
                                {
                                    Children[i].Visibility = visibility;
                                }
                            }

                            // The search covers every row in the tree, not only this node's
                            // children. If the data is gone, this yields null and clears the
                            // selection.
                            LayerTreeNode selectedNode = treeListView.Nodes.FirstOrDefault(x => Equals(x.Data, selectedData));
                            treeListView.SelectedItem = selectedNode;
                            
                            // Only direct children whose group identity was expanded before the
                            // rebuild are expanded again.
                            foreach (LayerTreeNode child in Children.Where(x => x.Data is IGroupLayerCollection childGroup && groupsToExpand.Contains(childGroup.Identity)))
                            {
                                child.IsExpanded    = true;
                            }

                            if (selectedNode != null)
                            {
                                treeListView.PendingFocusNode = selectedNode;
                            }
                        }
                        finally
                        {
                            treeListView.EndInit();
                        }
                        break;
                    }
            }

            // These run after every action. HasChildren itself raises no notification, but
            // IsExpandable does.
            HasChildren = Children.Count > 0;
            OnPropertyChanged(nameof(IsExpandable));
        }
        
        #endregion

        public Collection<LayerTreeNode> Children { get; }

        public ReadOnlyCollection<LayerTreeNode> Nodes { get; }
        
        public bool HasChildren { get; set; }

        public bool IsExpandedOnce { get; set; }

        /// <summary>
        /// Example: with HasChildren true, IsExpandedOnce false and no nodes, the result is true.
        /// After one expansion that produced no nodes, it becomes false.
        /// </summary>
        public bool IsExpandable => (HasChildren && !IsExpandedOnce) || Nodes.Count > 0;

        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                // The value is compared with the field, which this setter never writes. The field
                // changes only through AssignIsExpanded.
                if (value != IsExpanded)
                {
                    treeListView.SetIsExpanded(this, value);
                    OnPropertyChanged(nameof(IsExpanded));
                    
                    OnPropertyChanged(nameof(IsExpandable));
                }
            }
        }

        /// <summary>
        /// A node with no parent is level -1, its children are level 0 and their children are level
        /// 1.
        /// </summary>
        public int Level => Parent == null ? -1 : Parent.Level + 1;

        public LayerTreeNode NextNode
        {
            get
            {
                if (Parent != null)
                {
                    // Index is taken as this node's position among its siblings. The last sibling
                    // yields null.
                    int rowIndex = Index;
                    if (rowIndex < Parent.Nodes.Count - 1)
                    {
                        return Parent.Nodes[rowIndex + 1];
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Climbs through ancestors until one has a next sibling. It returns null past the end of
        /// the tree.
        /// </summary>
        internal LayerTreeNode BottomNode => Parent?.NextNode ?? Parent?.BottomNode;

        /// <summary>
        /// Steps in depth-first display order and descends only into an expanded node that has
        /// children.
        /// </summary>
        public LayerTreeNode NextVisibleNode => (IsExpanded && Nodes.Count > 0) ? Nodes[0] : (NextNode ?? BottomNode);

        public IEnumerable<LayerTreeNode> AllVisibleChildren
        {
            get
            {
                // The walk stops at the first node whose level is not deeper than this one, which
                // means it has left this subtree. The sequence is lazy.
                int   level = Level;
                LayerTreeNode node  = this;
                while (true)
                {
                    node = node.NextVisibleNode;
                    if (node == null || node.Level <= level)
                    {
                        yield break;
                    }

                    yield return node;
                }
            }
        }

        /// <summary>
        /// Walks the whole visible subtree each time it is read.
        /// </summary>
        public int VisibleChildrenCount => AllVisibleChildren.Count();

        /// <summary>
        /// Rows are dropped and the subtree is detached before the node leaves Children.
        /// </summary>
        private LayerTreeNode RemoveChildAt(int index)
        {
            LayerTreeNode node = Children[index];
            treeListView.DropChildrenRows(node, true);
            ClearChildren(node);
            
            Children.RemoveAt(index);

            return node;
        }
        

        /// <summary>
        /// Checks direct children first with reference equality, then recurses depth-first. It
        /// stops at the first match and returns whether one was removed.
        /// </summary>
        private bool RemoveChildWithData(object data)
        {
            int index = -1;
            for (int i = 0; i < Children.Count; i++)
            {
                if (data == Children[i].Data)
                {
                    index = i;
                    break;
                }
            }

            if (index >= 0)
            {
                LayerTreeNode node = Children[index];
                treeListView.DropChildrenRows(node, true);
                ClearChildren(node);
                Children.RemoveAt(index);
                return true;
            }

            foreach (LayerTreeNode child in Children)
            {
                if (child.RemoveChildWithData(data))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Detaches the change sources of the node and of all its descendants without removing any
        /// of them.
        /// </summary>
        private void ClearChildren(LayerTreeNode node)
        {
            node.ChildrenSource = null;
            foreach (LayerTreeNode child in node.Children)
            {
                ClearChildren(child);
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Writes the field directly, with no notification and no call into the tree.
        /// </summary>
        public void AssignIsExpanded(bool value)
        {
            isExpanded = value;
        }
    }
}
