using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using CSharpPlugin.Export.TreeViewPanel;

namespace CSharpPlugin.DocumentPanel
{
    /// <summary>
    /// A node of the document's tree panel over one exported tree item (TreeViewPanelItem): its
    /// caption, its visibility, lock, transparency and selection (each change handed to the root,
    /// which passes it to the document view), its children (shown filtered by the root's filter)
    /// and the searches the document view runs on the tree. Written from its callers.
    /// </summary>
    public abstract class DocumentTreeItemBase : INotifyPropertyChanged
    {
        private string caption;
        private bool isVisible;
        private bool isLocked;
        private bool isTransparent;
        private bool isSelected;

        protected DocumentTreeItemBase(DocumentTreeViewPanelRoot rootNode, DocumentTreeItemBase parentNode, TreeViewPanelItem treeItem)
        {
            RootTreeViewModel = rootNode ?? this as DocumentTreeViewPanelRoot;
            ParentNode = parentNode;
            // The root has no exported item of its own: it stands for the document.
            TreeDataModelItem = treeItem ?? new TreeViewPanelItem(0, TreeViewPanelItem.Type.RootNode, true, false, false, false) { Name = Consts.TreePanelHeader };
            isVisible = TreeDataModelItem.IsVisible;
            isLocked = TreeDataModelItem.IsLocked;
            isTransparent = TreeDataModelItem.IsTransparent;
            isSelected = TreeDataModelItem.IsSelected;
            ChildrenView = CollectionViewSource.GetDefaultView(Children);
            ChildrenView.Filter = o => MatchesFilter((DocumentTreeItemBase)o);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public DocumentTreeViewPanelRoot RootTreeViewModel { get; }
        public DocumentTreeItemBase ParentNode { get; private set; }
        public TreeViewPanelItem TreeDataModelItem { get; }
        public ObservableCollection<DocumentTreeItemBase> Children { get; } = new ObservableCollection<DocumentTreeItemBase>();
        public ICollectionView ChildrenView { get; }

        public string Caption
        {
            get => caption;
            set { caption = value; OnPropertyChanged(nameof(Caption)); }
        }

        public bool IsVisible
        {
            get => isVisible;
            set
            {
                if (isVisible == value) return;
                isVisible = value;
                TreeDataModelItem.IsVisible = value;
                OnPropertyChanged(nameof(IsVisible));
                RootTreeViewModel?.PassLayerVisibilityChanges(this);
            }
        }

        public bool IsLocked
        {
            get => isLocked;
            set
            {
                if (isLocked == value) return;
                isLocked = value;
                TreeDataModelItem.IsLocked = value;
                OnPropertyChanged(nameof(IsLocked));
                RootTreeViewModel?.PassLockingChanges(this);
            }
        }

        public bool IsTransparent
        {
            get => isTransparent;
            set
            {
                if (isTransparent == value) return;
                isTransparent = value;
                TreeDataModelItem.IsTransparent = value;
                OnPropertyChanged(nameof(IsTransparent));
                RootTreeViewModel?.PassTransparentChanges(this);
            }
        }

        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value) return;
                isSelected = value;
                TreeDataModelItem.IsSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        protected void OnPropertyChanged(string propertyName) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public virtual void OnMouseRightButtonUp() { }

        public virtual void OnMouseDoubleClick() { }

        public void ClearChildren() => Children.Clear();

        /// <summary>
        /// Adds a node for the exported item (and its children) under this one; returns it.
        /// </summary>
        public DocumentTreeItemBase AddChild(DocumentTreeViewPanelRoot rootNode, TreeViewPanelItem treeItem)
        {
            TreeDataModelItem.Children.Add(treeItem);
            var node = new DocumentTreeViewPanelItem(rootNode, this, treeItem);
            Children.Add(node);
            return node;
        }

        public void RemoveChild(DocumentTreeViewPanelItem child)
        {
            if (child == null) return;
            Children.Remove(child);
            TreeDataModelItem.Children.Remove(child.TreeDataModelItem);
        }

        /// <summary>
        /// Removes the children of the given item id.
        /// </summary>
        public void RemoveChildren(int internalItemUID)
        {
            foreach (var child in Children.Where(c => c.TreeDataModelItem.InternalItemUID == internalItemUID).ToList())
            {
                RemoveChild(child as DocumentTreeViewPanelItem);
            }
        }

        /// <summary>
        /// The depth of the node: 0 for the root's children.
        /// </summary>
        public int GetLevel()
        {
            var level = -1;
            for (var node = ParentNode; node != null; node = node.ParentNode) level++;
            return level;
        }

        public DocumentTreeItemBase FindChild(TreeViewPanelItem.Type type) =>
            Children.FirstOrDefault(c => c.TreeDataModelItem.NodeType == type);

        public DocumentTreeItemBase FindChild(int internalItemUID) =>
            Children.FirstOrDefault(c => c.TreeDataModelItem.InternalItemUID == internalItemUID);

        public IEnumerable<DocumentTreeItemBase> FindChildren(TreeViewPanelItem.Type type) =>
            Children.Where(c => c.TreeDataModelItem.NodeType == type).ToList();

        public DocumentTreeItemBase FindRecursiveChild(int internalItemUID) =>
            Descendants().FirstOrDefault(c => c.TreeDataModelItem.InternalItemUID == internalItemUID);

        public DocumentTreeItemBase FindRecursiveChild(int internalItemUID, TreeViewPanelItem.Type type) =>
            Descendants().FirstOrDefault(c => c.TreeDataModelItem.InternalItemUID == internalItemUID && c.TreeDataModelItem.NodeType == type);

        public List<DocumentTreeItemBase> FindRecursiveChildren(TreeViewPanelItem.Type type) =>
            Descendants().Where(c => c.TreeDataModelItem.NodeType == type).ToList();

        public DocumentTreeItemBase FindParentByType(TreeViewPanelItem.Type type)
        {
            var node = ParentNode;
            while (node != null && node.TreeDataModelItem.NodeType != type) node = node.ParentNode;
            return node;
        }

        /// <summary>
        /// The selected nodes below this one, by kind.
        /// </summary>
        public Dictionary<TreeViewPanelItem.Type, List<DocumentTreeItemBase>> CollectSelected() =>
            Descendants().Where(c => c.IsSelected).GroupBy(c => c.TreeDataModelItem.NodeType).ToDictionary(g => g.Key, g => g.ToList());

        /// <summary>
        /// This node and those below it that are hidden, by kind.
        /// </summary>
        public Dictionary<TreeViewPanelItem.Type, List<DocumentTreeItemBase>> CollectInvisible() =>
            new[] { this }.Concat(Descendants()).Where(c => !c.IsVisible).GroupBy(c => c.TreeDataModelItem.NodeType).ToDictionary(g => g.Key, g => g.ToList());

        public List<DocumentTreeItemBase> GetAllSelectedChildren() => Descendants().Where(c => c.IsSelected).ToList();

        public void UnselectAll()
        {
            foreach (var child in Children) child.IsSelected = false;
        }

        public void FullResetSelect()
        {
            foreach (var child in Descendants()) child.IsSelected = false;
        }

        /// <summary>
        /// Shows every node again (the tree's own flags; the document's are reset by the caller).
        /// </summary>
        public void FullResetVisibility()
        {
            foreach (var child in Descendants())
            {
                child.isVisible = true;
                child.TreeDataModelItem.IsVisible = true;
                child.OnPropertyChanged(nameof(IsVisible));
            }
        }

        private IEnumerable<DocumentTreeItemBase> Descendants() =>
            Children.SelectMany(c => new[] { c }.Concat(c.Descendants()));

        /// <summary>
        /// A node is shown when the root's filter is empty, its caption holds the filter (any
        /// case), or a node below it does.
        /// </summary>
        private bool MatchesFilter(DocumentTreeItemBase node)
        {
            var filter = RootTreeViewModel?.Filter;
            if (string.IsNullOrEmpty(filter)) return true;
            return (node.Caption ?? "").IndexOf(filter, System.StringComparison.OrdinalIgnoreCase) >= 0
                || node.Children.Any(MatchesFilter);
        }
    }
}
