/*
 * Represents one node of the category tree around a CategoryValue, owning its subcategory view
 * models and taking selectability and the managed flag from the value's type. Building a node or
 * calling Update makes it the Parent of each child. Setting a parent recomputes ParentPath for the
 * whole subtree beneath. Selection changes are raised as "CategorySelected" through the shared
 * event manager, and Freeze/Unfreeze can silence them. IsMatch and the recursive result count both
 * walk the subtree, so a node reflects what happens below it.
 */
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Abstractions;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.Utils;

namespace Melnotro.Edp.Search.Common.View.ViewModels;

public sealed class CategoryViewModel : ParameterFilterValueViewModel, ISelectable, IParentChildren<CategoryViewModel>
{
    private bool isChildSelected;
    private bool isExpanded;
    private bool isLoading;
    private bool isSelectedFilter;
    private bool canBeSelected;

    public CategoryViewModel(IEventManager eventManager, CategoryValue value, ImageSource? image, IEnumerable<CategoryViewModel> subCategories, bool isRoot = false)
        : base(eventManager, value, new(ValueKind.Undefined))
    {
        Id = ((ParameterFilterValue)value).Id;
        Guid = value.Guid;

        Image = image;
        Type = value.Type;
        Level = value.Level;
        IsRoot = isRoot;
        UseDefaultImage = value.UseDefaultImage;
        // Error and simulation-dir categories start unselectable; the property stays settable
        // afterwards.
        CanBeSelected = value.Type != CategoryType.Error && !(value.Type == CategoryType.SimulationDir);
        ShowInFullPath = value.ShowInFullPath;
        SelectCategoryCommand = new SimpleCommand(SelectCategoryExecute);

        // Enumerating the factory's lazy sequence here is what actually builds the child view
        // models.
        SubCategories = new ObservableCollectionEx<CategoryViewModel>(subCategories);
        SetupChildren();
    }

    /// <summary>
    /// Guid of data collection source
    /// not every source uses Guid (FS uses fake simulation dir path as id)
    /// </summary>
    public string? Guid { get; }

    /// <summary>
    /// id of the category.
    /// In case of FS it's full path, in case of SIM dir path, for managed token
    /// </summary>
    public object? Id { get; }

    /// <summary>
    /// optional image for ui (differs for SIM, MODELS, SCH, FP)
    /// </summary>
    public ImageSource? Image { get; }

    /// <summary>
    /// whether icon placeholder should be reserved for category without image (example: fs categories)
    /// </summary>
    public bool UseDefaultImage { get; }

    /// <summary>
    /// in managed categories scope this represents "All" category on source. It has no Name, it used to clear managed filters
    /// </summary>
    public bool IsAllCategory => IsRoot && IsManaged;

    public bool CanBeSelected { get => canBeSelected; set => Set(ref canBeSelected, value); }

    /// <summary>
    /// Setting this also runs OnSelectionChangedAsync, so it raises "CategorySelected" like a
    /// direct selection does.
    /// </summary>
    public bool IsChildSelected { get => isChildSelected; set => SetAndRunTask(ref isChildSelected, value, OnSelectionChangedAsync); }

    public bool IsExpanded { get => isExpanded; set => Set(ref isExpanded, value); }

    public bool IsLoading { get => isLoading; set => Set(ref isLoading, value); }

    /// <remarks> Simulation </remarks>
    public bool IsSimulationDir => Type == CategoryType.SimulationDir;

    /// <remarks> False for FS sources, error categories and simulation dirs</remarks>
    public bool IsManaged => Type != CategoryType.Data && Type != CategoryType.Error && !IsSimulationDir;

    public bool IsRoot { get; }

    public bool ShowInFullPath { get; }

    public bool IsSelectedFilter { get => isSelectedFilter; set => Set(ref isSelectedFilter, value); }

    public int Level { get; }

    /// <summary>
    /// Adds the node's own count to the counts of all nodes reached through SubCategories, with a
    /// missing count treated as zero.
    /// </summary>
    public long ResultsCountWithSubcategoriesRecursive =>
        (ResultsCount ?? 0) + SubCategories.Traverse(x => x.SubCategories).Sum(x => x.ResultsCount ?? 0);

    public ICommand SelectCategoryCommand { get; }

    public ObservableCollectionEx<CategoryViewModel> SubCategories { get; }

    public CategoryType Type { get; }

    /// <summary>
    /// The cast holds because the constructor only accepts a CategoryValue.
    /// </summary>
    public string UniqueServerId => ((CategoryValue)Value).UniqueServerId;

    public ModelKind ModelsSearchSourceKind => Value is CategoryValue category ? category.ModelSourceKind : ModelKind.None;

    /// <summary>
    /// Counts are hidden for Data categories and for model search sources.
    /// </summary>
    public bool ShowResultsCount => Type != CategoryType.Data && !IsModelsSearchSource;

    public bool IsModelsSearchSource => ModelsSearchSourceKind != ModelKind.None;

    /// <summary>
    /// Freezing works by event name on the shared manager, so it silences every node's
    /// "CategorySelected" events, not only this node's.
    /// </summary>
    public override void FreezeSelectionChangedEvents() => EventManager.Freeze("CategorySelected");

    public override bool IsMatch(string? filter) =>
        IsMatchByBaseRule(filter) ||
        SubCategories.Any(s => s.IsMatch(filter));

    /// <summary>
    /// The recursive count has no backing field, so callers must invoke this after child counts
    /// change for bindings to refresh.
    /// </summary>
    public void NotifyResultsCountWithSubcategoriesRecursiveChanged() =>
        RaisePropertyChanged(nameof(ResultsCountWithSubcategoriesRecursive));

    public override void UnFreezeSelectionChangedEvents() => EventManager.Unfreeze("CategorySelected");

    /// <summary>
    /// Change events are suppressed while the list is cleared and refilled, and SetupChildren then
    /// parents the new children to this node.
    /// </summary>
    public void Update(IEnumerable<CategoryViewModel> subCategories)
    {
        using (SubCategories.DeclareSuppressChangeEventsBlock())
        {
            SubCategories.Clear();
            SubCategories.AddRange(subCategories);
            SetupChildren();
        }
    }

    public bool UpdateChildSelected()
    {
        return UpdateChildSelected(this);
    }

    protected override Task OnSelectionChangedAsync()
    {
        return EventManager.RaiseEvent("CategorySelected");
    }

    /// <summary>
    /// On an unselectable category the command writes false, which deselects it rather than leaving
    /// its state alone.
    /// </summary>
    private void SelectCategoryExecute()
    {
        IsSelected = CanBeSelected;
    }

    #region IParentChildren<CategoryViewModel>

    private IParentChildren<CategoryViewModel>? parent;

    private void SetupChildren()
    {
        // Children is the same collection as SubCategories, so the two never diverge.
        Children = SubCategories;

        foreach (var child in Children)
        {
            child.Parent = this;
        }
    }

    /// <summary>
    /// Returns true as soon as a direct child is selected or a child's subtree reports a selection;
    /// children after the first hit are not visited, so their own IsChildSelected keeps its old
    /// value.
    /// </summary>
    private bool UpdateChildSelected(CategoryViewModel category)
    {
        var value = false;
        foreach (var subCategory in category.SubCategories)
        {
            if (subCategory.IsSelected)
            {
                value = true;
                break;
            }

            if (UpdateChildSelected(subCategory))
            {
                value = true;
                break;
            }
        }

        // Assigning here goes through the IsChildSelected setter and can raise "CategorySelected".
        return category.IsChildSelected = value;
    }

    public string ParentPath { get; private set; }

    /// <summary>
    /// Prepends each ancestor with ShowInFullPath, skipping the others: under "Lib" and "Caps" that
    /// both show, a leaf gets "Lib/Caps/". Children are rebuilt afterwards because their paths
    /// start with this one.
    /// </summary>
    private void UpdateParentPath()
    {
        ParentPath = String.Empty;
        for( var concreteParent = this as IParentChildren<CategoryViewModel> ; concreteParent.Parent != null ; concreteParent = concreteParent.Parent )
            if( concreteParent.Parent is CategoryViewModel category && category.ShowInFullPath )
                ParentPath = ParentPath.Insert(0, category.DisplayValue + "/");

        foreach (var subCategory in Children)
        {
            subCategory.UpdateParentPath();
        }
    }

    /// <summary>
    /// Children are parented in the constructor before their own parent exists, so setting the
    /// parent later must refresh the path of the whole subtree.
    /// </summary>
    public IParentChildren<CategoryViewModel>? Parent
    {
        get => parent;
        set
        {
            parent = value;
            UpdateParentPath();
        }
    }

    public IEnumerable<CategoryViewModel> Children { get; set; }
    #endregion
}
