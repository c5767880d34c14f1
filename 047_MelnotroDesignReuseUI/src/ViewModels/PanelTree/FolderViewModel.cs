/*
 * Wraps one reuse-library folder as a tree node and builds its whole subtree at construction: each
 * subfolder's constructor runs inside this one's, and reuse items come from TreeFactory. After the
 * children exist, it fills a flat list of every reuse item below it for searching, and it builds
 * the breadcrumb chain by walking Parent up to the root. Two views sit on top: a sorted one over
 * the direct Items, and a filtered one over the flat list that hides folders while search text is
 * set. Lookup by path, lookup by predicate and selection all check direct children first and then
 * descend into subfolders in order.
 */
#region

using System.ComponentModel;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.Contracts;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using Melnotro.DesignReuse.UI.Views.Controls;

#endregion

namespace Melnotro.DesignReuse.UI.ViewModels.PanelTree;

public class FolderViewModel : TreeItemBaseViewModel, IBreadcrumbsNode
{
    private TreeItemBaseViewModel selectedItem;

    private string searchText;

    private ListSortDirection sortDirection;

    public IReuseItemsProviderViewModel DataProvider { get; }

    public static FolderViewModel Create(IReuseItemsProviderViewModel dataProvider, FolderViewModel parent, IReuseItemsFolder source)
    {
        return new FolderViewModel(dataProvider, parent, source);
    }
    
    #region Lists
    
    public ObservableCollectionEx<IBreadcrumbsNode> Children { get; } = [];
    
    public ObservableCollectionEx<IBreadcrumbsNode> Breadcrumbs { get; } = [];
 
    private FolderViewModel(IReuseItemsProviderViewModel dataProvider, FolderViewModel parent, IReuseItemsFolder reuseItemsFolder)
    {
        DataProvider = dataProvider;
        ItemModel = reuseItemsFolder;
        Parent = parent;

        Items = new ObservableCollectionEx<TreeItemBaseViewModel>();
        ReuseItemsFlatList = new ObservableCollectionEx<TreeItemBaseViewModel>();

        ItemsCollectionView = CollectionViewSource.GetDefaultView(Items);
        ItemsFilterCollectionView = CollectionViewSource.GetDefaultView(ReuseItemsFlatList);
        // Objects that are not TreeItemBaseViewModel are always filtered out; the others go
        // through ItemsFilter.
        ItemsFilterCollectionView.Filter = obj => obj is TreeItemBaseViewModel itemViewModel && ItemsFilter(itemViewModel);

        // Runs after both views exist, because the setter applies sort descriptions to them; the
        // default is ascending.
        SortDesc = false;

        // Creating each subfolder runs its own constructor, so the full subtree is built before
        // the next line. InitBreadcrumbs must come after AddChildren because Children is derived
        // from Items.
        AddChildren();
        InitBreadcrumbs();
    }

    #endregion

    #region Properties

    public ObservableCollectionEx<TreeItemBaseViewModel> Items { get; }

    public ObservableCollectionEx<TreeItemBaseViewModel> ReuseItemsFlatList { get; }

    public ICollectionView ItemsCollectionView { get; }
    
    public ICollectionView ItemsFilterCollectionView { get; }
        
    public TreeItemBaseViewModel SelectedItem
    {
        get => selectedItem;
        // The previous item's IsSelected is cleared before the assignment, and the new item's
        // IsSelected is set only when Set reports a change.
        set
        {
            if (selectedItem != null)
                selectedItem.IsSelected = false;

            if (Set(ref selectedItem, value))
            {
                if (selectedItem != null)
                    selectedItem.IsSelected = true;
            }
        }
    }

    public override bool IsLocalScope => DataProvider.DataProvider.ConnectionType == ConnectionType.LocalLibrary;
    
    public IBreadcrumbsNode BreadcrumbsNode => this;
    
    public string SearchText => searchText;
    
    public string SortPropertyName => "Name";

    public bool SortDesc
    {
        get => sortDirection == ListSortDirection.Descending;
        // Both views are re-sorted on every assignment, even when the direction does not change.
        set
        {
            var newSortDirection = value ? ListSortDirection.Descending : ListSortDirection.Ascending;
            
            Set(ref sortDirection, newSortDirection);

            ApplySort(ItemsCollectionView);
            ApplySort(ItemsFilterCollectionView);
        }
    }

    /// <summary>
    /// False when the model is not an IReuseItemsFolder.
    /// </summary>
    public bool IsDefault => (this.ItemModel as IReuseItemsFolder)?.IsDefault ?? false;

    private bool ItemsFilter(TreeItemBaseViewModel itemViewModel)
    {
        // Blank or whitespace search text shows everything, folders included; otherwise folders
        // are hidden and items are matched.
        if (string.IsNullOrWhiteSpace(searchText)) return true;

        if (itemViewModel is FolderViewModel) return false;

        return itemViewModel.IsMatch(SearchText);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Replaces Items with the given subfolders only, with no reuse items, then rebuilds the flat
    /// list from them. Children and Breadcrumbs are not refreshed here; InitBreadcrumbs does that.
    /// </summary>
    internal void UpdateChildren(IEnumerable<FolderViewModel> subfolders)
    {
        Items.Clear();
        Items.AddRangeSuppressChangeEvents(subfolders);

        ReuseItemsFlatList.Clear();
        ReuseItemsFlatList.AddRangeSuppressChangeEvents(GetReuseItemsRecursively());
    }
        
    private void AddChildren()
    {
        var folderModel = (IReuseItemsFolder)this.ItemModel;

        // The Select calls are lazy and only create view models when AddRange enumerates them.
        // Subfolders are added before reuse items.
        var children = folderModel.SubFolders
                                  .Select(folder => Create(DataProvider, this, folder));
        
        var models = folderModel.ReuseItems
                                .Select(item => TreeFactory.CreateTreeItem(DataProvider, this, item));
                    
        this.Items.AddRange(children);
        this.Items.AddRange(models);

        // Must follow the two AddRange calls, since the recursion reads the filled Items.
        this.ReuseItemsFlatList.AddRange(GetReuseItemsRecursively());
    }

    /// <summary>
    /// Returns this folder's own items first, then each subfolder's items in order. Example: folder
    /// A holds a1 and subfolder B, which holds b1; the result is [a1, b1].
    /// </summary>
    private IEnumerable<ReuseItemBaseViewModel> GetReuseItemsRecursively() => this.Items
        .OfType<ReuseItemBaseViewModel>()
        .Concat(this.Items.OfType<FolderViewModel>().SelectMany(sf => sf.GetReuseItemsRecursively()));

    public void InitBreadcrumbs()
    {
        // Only items that implement IBreadcrumbsNode are kept, sorted by Name.
        Children.ReplaceAllSuppressChangeEvents(Items.OfType<IBreadcrumbsNode>().OrderBy(node => node.Name));
        Breadcrumbs.ReplaceAllSuppressChangeEvents(GetBreadcrumbs());
    }

    /// <summary>
    /// Yields the chain from the root down to this folder. Example: root R &gt; A &gt; B gives [R,
    /// A, B].
    /// </summary>
    private IEnumerable<IBreadcrumbsNode> GetBreadcrumbs()
    {
        if (this.Parent != null)
        {
            foreach (var parentFolder in Parent.GetBreadcrumbs())
            {
                yield return parentFolder;
            }
        }

        yield return this;
    }

    // Search for any folder (recursively) with AbsolutePath == folderPath
    public FolderViewModel FindFolderByPath(string folderPath)
    {
        // Null or empty input returns null without searching. The folder itself is never compared,
        // only its descendants.
        if (string.IsNullOrEmpty(folderPath)) return default;

        var folders = this.Items.OfType<FolderViewModel>();

        var result = folders.FirstOrDefault(folder => folder.AbsolutePath.SameText(folderPath));

        // Runs only when no direct child matched. The recursion is lazy and stops at the first
        // subfolder that returns a hit.
        result ??= folders.Select(i => i.FindFolderByPath(folderPath))
                          .Where(i => i != null)
                          .FirstOrDefault();

        return result;
    }

    public T FirstOrDefault<T>(Func<T, bool> predicate) where T : TreeItemBaseViewModel
    {
        // Direct items of type T are checked first, then each subfolder is searched in turn; the
        // first match wins.
        var result = Items.OfType<T>().FirstOrDefault(predicate);

        if (result != null) return result;

        foreach (var folder in Items.OfType<FolderViewModel>())
        {
            result = folder.FirstOrDefault(predicate);
            if (result != null) return result;
        }

        return default;
    }

    public void Select(TreeItemBaseViewModel item)
    {
        if (item == null) return;

        if (item is FolderViewModel folder)
        {
            // Looks up this tree's own instance by path, so a folder object from elsewhere maps to
            // the matching node. If nothing matches, the selection becomes null.
            SelectedItem = FindFolderByPath(folder.AbsolutePath);
            return;
        }

        if (item is not ReuseItemBaseViewModel reuse) return;

        // The whole subtree is searched, so a reuse item in a subfolder is selected too.
        SelectedItem = FirstOrDefault<ReuseItemBaseViewModel>(i => i.ItemGuid.SameText(reuse.ItemGuid));
    }

    #endregion

    #region Support methods

    /// <summary>
    /// Built from the breadcrumb names, root first. Example: breadcrumbs R, A, B give R\A\B on
    /// Windows.
    /// </summary>
    public string AbsolutePath => Path.Combine(Breadcrumbs.Select(bc => bc.Name).ToArray());

    private void ApplySort(ICollectionView collection)
    {
        collection.SortDescriptions.Clear();
        // Items are grouped by ItemType before Name, and both keys use the same direction.
        collection.SortDescriptions.Add(new SortDescription("ItemType", sortDirection));
        collection.SortDescriptions.Add(new SortDescription(SortPropertyName, sortDirection));
        collection.Refresh();
    }
    
    #endregion
}
