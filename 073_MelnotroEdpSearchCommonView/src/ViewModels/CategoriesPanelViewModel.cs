/*
 * Drives the category tree panel. It builds root category view models through the factory into the
 * shared CategoriesCollectionViewModel, filters their visibility by search text, and selects a
 * category by id, guid, name or the first usable root. After a selection it expands the chosen
 * node's ancestors. Every selection goes through SetSelected, which writes the collection's
 * selected value and raises BringIntoViewRequested. "CategorySelected" events on the event manager
 * come back through OnCategoryChangedAsync to OnSelectionChanged, which refreshes the derived
 * selection properties. The recent-categories list stays untouched until SetRecentCategoryService
 * supplies a service.
 */
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Abstractions;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.Utils;

namespace Melnotro.Edp.Search.Common.View.ViewModels;

public sealed class CategoriesPanelViewModel
    : NotifyPropertyChangedBase, IBringItemIntoViewController
{
    private readonly CategoryViewModelFactory categoryFactory;
    private readonly IEventManager eventManager;
    /// <summary>
    /// Stays null until SetRecentCategoryService is called, and UpdateRecentCategoriesChange does
    /// nothing while it is null.
    /// </summary>
    private IRecentCategoriesService recentCategoriesService;
    private bool hasCategories;

    public CategoriesPanelViewModel(
        CategoriesCollectionViewModel categoriesCollection,
        CategoryViewModelFactory categoryFactory,
        IEventManager eventManager)
    {
        this.categoryFactory = categoryFactory;
        this.eventManager = eventManager;

        RecentCategories = new ObservableCollectionEx<CategoryViewModel>();
        CategoriesCollection = categoriesCollection;

        // ApplySearchText is handed in as the callback that re-filters the whole tree with the
        // text it receives.
        SearchText = new SearchTextViewModel(ApplySearchText);

        // CategoryViewModel raises "CategorySelected" when its selection state changes, so each
        // such change lands here and refreshes the derived properties.
        eventManager.RegisterEventHandler("CategorySelected", OnCategoryChangedAsync);
    }

    public void SetRecentCategoryService(IRecentCategoriesService recentCategoriesService)
        {
            this.recentCategoriesService = recentCategoriesService;
            // Fills the recent list at once from whatever tree is loaded when the service arrives.
            UpdateRecentCategoriesChange();
        }

    public ObservableCollectionEx<CategoryViewModel> RecentCategories { get; }

    public SearchTextViewModel SearchText { get; }

    public CategoriesCollectionViewModel CategoriesCollection { get; }

    public bool HasCategories
    {
        get => hasCategories;
        set => Set( ref hasCategories, value );
    }

    private void ApplySearchText( string searchText )
    {
        var viewModels = CategoriesCollection.Values;
        // Uppercases the text once for the whole walk; a null text stays null and reaches IsMatch
        // as null.
        ApplySearchText(viewModels, searchText?.ToUpper());
    }

    /// <summary>
    /// IsMatch on a node is also true when any descendant matches, so ancestors of a hit stay
    /// visible: with "CAP" matching only a grandchild, its parent and root remain shown and
    /// unrelated siblings are hidden.
    /// </summary>
    private void ApplySearchText(IEnumerable<CategoryViewModel> viewModels, string searchText)
    {
        foreach (var viewModel in viewModels)
        {
            viewModel.IsVisible = viewModel.IsMatch( searchText );
            ApplySearchText(viewModel.SubCategories, searchText);
        }
    }

    public void SetRootCategories(IEnumerable<CategoryValue> rootCategories)
    {
        // The Select is lazy, so the view models are only built when SetCategories enumerates the
        // sequence.
        var categories = rootCategories.Select(categoryFactory.CreateRootCategory);

        CategoriesCollection.SetCategories(categories);
        HasCategories = CategoriesCollection.Values.Any();
    }

    public CategoryViewModel CreateRootCategory(CategoryValue category)
    {
        return categoryFactory.CreateRootCategory(category);
    }

    public void AddRootCategory(CategoryViewModel categoryViewModel)
    {
        CategoriesCollection.AddCategory(categoryViewModel);
        // Adding one root guarantees at least one exists, so no recount is needed.
        HasCategories = true;
    }

    public void RemoveRootCategory(CategoryViewModel viewModel)
    {
        CategoriesCollection.RemoveCategory(viewModel);
        HasCategories = CategoriesCollection.Values.Any();
    }

    public CategoryViewModel? GetRootCategory(object id)
    {
        // Compares ids by value, so a boxed or freshly built id of equal value also matches.
        return CategoriesCollection.RootScopeCategories.FirstOrDefault(x => Equals(x.Id, id));
    }

    public void UpdateRootCategories(IEnumerable<CategoryValue> categories)
    {
        // Reuses an existing root whose UniqueServerId matches, keeping its selection, expansion
        // and subtree, and builds new view models only for unknown ids. ToList runs all lookups
        // against the old Values before SetCategories replaces them.
        var models = categories
            .Select(x =>
                CategoriesCollection.Values.FirstOrDefault(c => c.UniqueServerId == x.UniqueServerId)
                ?? categoryFactory.CreateRootCategory(x))
            .ToList();

        CategoriesCollection.SetCategories(models);
        HasCategories = CategoriesCollection.Values.Any();
    }

    public void SelectFirstRootCategory()
    {
        // Skips roots that cannot be selected (error and simulation-dir types); when none
        // qualifies, null is passed on as the selection.
        var category = CategoriesCollection.Values.FirstOrDefault(category => category.CanBeSelected);
        SetSelected(category);
    }

    /// <summary>
    /// Categories panel contains two root categories - managed and unmanaged (FS).
    /// We need to clean managed/unmanaged filters when we select FS sources.
    /// Instead of replacing whole categories panel, we decided to silently select managed root category
    /// and deselect all subcategories.
    /// </summary>
    public void SelectRootManagedCategorySilent()
    {
        // Freezing "CategorySelected" around the selection keeps the event manager from delivering
        // the change, so OnSelectionChanged does not run for it.
        var all = CategoriesCollection.Values.FirstOrDefault(c => c.IsAllCategory);
        if(all != null)
        {
            all.FreezeSelectionChangedEvents();
            SetSelected(all);
            all.UnFreezeSelectionChangedEvents();
        }
    }

    public void SelectUnmanagedCategoryByNameOrFirst(string? unmanagedName)
    {
        if (!String.IsNullOrEmpty(unmanagedName))
        {
            // The first unmanaged root whose display text contains the name wins; string.Contains
            // is ordinal, so the match is case-sensitive.
            var unmanagedCategory = CategoriesCollection.Values.FirstOrDefault(v => !v.IsManaged && v.DisplayValue.Contains(unmanagedName));
            if(unmanagedCategory != null)
            {
                // Selection then goes through the id search over the whole tree, which also
                // expands the found node's ancestors.
                SelectCategoryByHridOrFirst(unmanagedCategory.Id);
			    return;
            }
        }
        // This fallback takes the first root even when it cannot be selected, unlike
        // SelectFirstRootCategory.
        var first = CategoriesCollection.Values.FirstOrDefault();
        SetSelected(first);
    }

    public void SelectCategoryByHridOrFirst(object id)
    {
        if (id != null)
        {
            // The search covers roots and all their descendants, and the first hit in the
            // flattened order wins.
            CategoryViewModel[] flatList = CategoriesCollection.Values.GetFlatListFromTree(c => c.SubCategories).ToArray();

            foreach (CategoryViewModel categoryViewModel in flatList)
            {
                string strId = GetStringId(categoryViewModel);

                // A node matches on an equal Id or on the last backslash segment of its Id: a node
                // with Id "Lib\Parts\" gives "Parts" and matches an id of "Parts".
                if (Equals(categoryViewModel.Id, id) || string.Equals(strId, id.ToString()))
                {
                    SetSelected(categoryViewModel);
                    ExpandTreeForCategory(categoryViewModel, flatList);
                    return;
                }
            }
        }

        // Reached for a null id or when no node matched.
        SelectFirstRootCategory();
    }

    public void SelectCategoryByGuid(string guid)
    {
        if (String.IsNullOrEmpty(guid))
            return;

        // Only direct subcategories of the selected root scope are searched; with no selected
        // scope or no hit, nothing changes and there is no fallback.
        var scope = CategoriesCollection.RootScopeCategories.FirstOrDefault(category => category.IsRoot && category.IsSelected);
        CategoryViewModel[] flatList = scope?.SubCategories.ToArray() ?? Array.Empty<CategoryViewModel>();

        foreach (CategoryViewModel categoryViewModel in flatList)
        {
            string strId = GetStringId(categoryViewModel);

			if (Equals(categoryViewModel.Guid, guid) || 
				string.Equals(strId, guid))
            {
                SetSelected(categoryViewModel);
                ExpandTreeForCategory(categoryViewModel, flatList);
                return;
            }
        }
    }

    /// <summary>
    /// Trailing backslashes are trimmed and the text after the last remaining backslash is kept:
    /// "A\B\C\" becomes "A\B\C" and then "C". An id without a backslash is returned whole.
    /// </summary>
    private string GetStringId(CategoryViewModel category)
    {
        var stringId = category.Id.ToString().TrimEnd('\\');
        if( !stringId.Contains('\\') )
            return stringId;
        var i = stringId.LastIndexOf('\\') + 1;
        if( stringId.Length > i )
            stringId = stringId[i..];
        return stringId;
    }

    public void SetScopeToFirstSoruce()
    {
        // First throws when there are no roots, so at least one root must be loaded; the chosen
        // scope root is then hidden from the tree.
        CategoriesCollection.RootScopeCategory = CategoriesCollection.Values.First();
        CategoriesCollection.RootScopeCategory.IsVisible = false;
    }

      public CategoryValue? GetSelectedRoot()
    {
        // IsChildSelected lets a root count as selected when only a descendant is; returns null
        // when no root qualifies.
        var rootCategory = CategoriesCollection.Values.FirstOrDefault(c => c.IsSelected || c.IsChildSelected);
        return rootCategory?.Value as CategoryValue;
    }

    /// <summary>
    /// Walks upward by finding, for each node, the entry in the array whose SubCategories contain
    /// it, expanding every ancestor found. Each step is a linear scan, and the walk ends at the
    /// first node whose parent is not in the array.
    /// </summary>
    private void ExpandTreeForCategory(CategoryViewModel categoryViewModel, CategoryViewModel[] allCategories)
    {
        CategoryViewModel GetCategoryParent(CategoryViewModel model) => allCategories.FirstOrDefault(c => c.SubCategories.Contains(model));

        var categoryParent = GetCategoryParent(categoryViewModel);
        while (categoryParent != null)
        {
            categoryParent.IsExpanded = true;
            categoryParent = GetCategoryParent(categoryParent);
        }
    }

    public void SetSelected(CategoryViewModel categoryViewModel)
    {
        // BringIntoViewRequested is raised even when the value is null, so handlers must cope with
        // null.
        CategoriesCollection.SelectedFilterValue = categoryViewModel;
        BringIntoViewRequested?.Invoke(categoryViewModel);
    }

    public void SetSelected(IEnumerable<CategoryValue> categories)
    {
        CategoriesCollection.SetSelected(new FilterGroup(string.Empty, string.Empty, string.Empty, false, categories, ValueDescriptor.Default));
    }

    public List<CategoryValue> GetSelected()
    {
        return CategoriesCollection.GetSelected().Values.OfType<CategoryValue>().ToList();
    }

    public List<CategoryValue> GetSelectedRecursively()
    {
        // Each selected value is expanded with its nested SubValues through Traverse, giving a
        // flat list.
        return CategoriesCollection.GetSelected().Values.OfType<CategoryValue>().Traverse(s => s.SubValues).ToList();
    }

    public void UpdateCounts(IDictionary<string, int> categoriesCounts)
    {
        CategoriesCollection.UpdateCounts(categoriesCounts);
    }

    public void Reset()
    {
        CategoriesCollection.Reset(false);
    }

    public event Action<object>? BringIntoViewRequested;
    public bool HasSelectedScope => CategoriesCollection.HasSelectedScope;
    public bool HasSelected => CategoriesCollection.HasSelected;
    public int SelectedCount => CategoriesCollection.SelectedCount;
    /// <summary>
    /// The hash code tells panel instances apart in debug output.
    /// </summary>
    public string DebugStr => $"Selected {SelectedCount}, Hash : {this.GetHashCode()}";

    /// <summary>
    /// Wraps the synchronous refresh in a completed task to fit the event manager's async handler.
    /// </summary>
    public Task OnCategoryChangedAsync()
    {
        OnSelectionChanged();
        return Task.FromResult(true);
    }

    /// <summary>
    /// These properties are read straight from the collection and have no backing fields, so change
    /// notifications must be raised by hand before the collection is told.
    /// </summary>
    public void OnSelectionChanged()
    {
        RaisePropertyChanged(nameof(HasSelectedScope));
        RaisePropertyChanged(nameof(HasSelected));
        RaisePropertyChanged(nameof(SelectedCount));
        RaisePropertyChanged(nameof(DebugStr));
        CategoriesCollection.OnSelectionChanged();
    }

    public void SelectFirstIfNeeded()
    {
        var selectedRoot = GetSelectedRoot();
        if (selectedRoot == null)
            SelectFirstRootCategory();
    }

    public void SelectExistingOrFirstIfNeeded(CategoryValue? category)
    {
        // Only checks whether a root with the given UniqueServerId still exists and does not
        // select it. A null category compares against a null id, and the first usable root is
        // selected only when the check finds nothing.
        var selectedRoot = CategoriesCollection?.Values?.FirstOrDefault(s => s.UniqueServerId == category?.UniqueServerId);
        if (selectedRoot == null)
            SelectFirstRootCategory();
    }

    public void UpdateRecentCategoriesChange()
    {
        if (recentCategoriesService == null)
            return;

        // Registers a usage for each selected node with Level 0 or above. The service then picks
        // the recent list from the flattened tree, and that list replaces the old one without
        // per-item change events.
        var flatList = CategoriesCollection.Values.GetFlatListFromTree(c => c.SubCategories).ToArray();
        foreach ( var c in flatList.Where( c => c.IsSelected && c.Level >= 0 ) )
        {
            recentCategoriesService.RegisterCategoryUsage( c.UniqueServerId );
        }
        RecentCategories.ReplaceAllSuppressChangeEvents( recentCategoriesService.GetRecentCategories( flatList ) );
    }

    public void AddOrReplace(CategoryViewModel category)
    {
        CategoriesCollection.AddOrReplace(category);
    }
}
