/*
 * Base for rows in a scope tree, where each row wraps one scope and knows its visual parent, its
 * child rows and its depth. The expanded state is stored through the visual-state service, keyed
 * by data domain and scope, and each expand or collapse pushes a visibility pass down the subtree.
 * In that pass, each row's visibility is recomputed from its search string. Subclasses supply the
 * type name, the intersection tooltip, projection navigation and rule-state handling.
 */
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Rules;
using System.Collections.Generic;
using System.Windows.Input;

namespace ConstraintsManager.UI.ViewModels.Common.ViewModels;

public abstract class BaseHierarchicalConstraintItemViewModel : ViewModelBase, IBaseItemViewModel, INamedViewModel, IExpandableItem, IRowSourceViewModel, ISearchItem<BaseHierarchicalConstraintItemViewModel>
{
    private readonly DataDomain dataDomain;

    private bool hasIntersection;
    private int level;
    private bool isExpanded = true;
    private bool isVisible = true;

    private ICommand navigateToProjectionSourceCommand;
    private string searchString = string.Empty;

    protected BaseHierarchicalConstraintItemViewModel(
        DataDomain dataDomain,
        IScopeData scopeData,
        BaseHierarchicalConstraintItemViewModel visualParent,
        IViewModelBaseServices modelBaseServices)
        : base(modelBaseServices.Messenger, modelBaseServices.UndoManager)
    {
        this.Scope = scopeData;
        this.dataDomain = dataDomain;
        this.BaseServices = modelBaseServices;
        this.VisualParent = visualParent;
        // Root rows are level 0 and each child is one deeper, so a grandchild of a root is level
        // 2.
        this.level = visualParent is not null ? visualParent.level + 1 : 0;
    }

    public bool IsReadOnly => this.BaseServices.FeatureSupportInfoProvider.IsReadOnlyMode();
    public virtual bool CanChangeConstraintSet => !this.IsReadOnly;
    protected IRepository Repository => this.BaseServices.Repository;

    protected IViewModelBaseServices BaseServices { get; }

    public BaseHierarchicalConstraintItemViewModel VisualParent { get; }
    public List<BaseHierarchicalConstraintItemViewModel> Children { get; } = [];

    public IScopeData Scope { get; }
    public string Name => this.Scope.Name;
    public bool IsClass => this.Scope.IsClass;
    public bool IsPredefined => this.Scope.IsPredefined;
    public bool IsNew => this.Scope.IsNew;
    public bool IsMissing => this.Scope.IsMissing;
    public bool IsDeleted => this.Scope.IsDeleted;
    public ScopeType ScopeType => this.Scope.ScopeType;
    public abstract string ScopeTypeName { get; }

    public ICommand NavigateToProjectionSourceCommand
    {
        // The command is created on first access and then reused by later reads.
        get { return this.navigateToProjectionSourceCommand ??= new RelayCommand<BaseRuleViewModel>(this.NavigateToProjectionSource); }
    }

    public bool HasChildren => this.Children.Count > 0;
    
    public string SearchString
    {
        get => this.searchString;
        set => this.Set(ref this.searchString, value);
    }

    public virtual int Level
    {
        get => this.level;
        set => this.Set(ref this.level, value);
    }

    public virtual bool IsVisible
    {
        get => this.isVisible;
        set => this.Set(ref this.isVisible, value);
    }

    public virtual bool IsExpanded
    {
        get => this.isExpanded;
        // Unlike the other setters, this one stores the field directly instead of going through
        // Set, and it also records the new state in the visual-state service.
        set
        {
            this.isExpanded = value;
            this.BaseServices.VisualStateService.SetNodeExpandedState(this.dataDomain, this.Scope, value);

            // if node is expanded - we should check visibility in children items
            // if node is not expanded - we should set IsVisible = true in all children but do not update
            // IsVisible will be checked when node will be expanded
            foreach (var childItem in this.Children)
            {
                // Each direct child recomputes its visibility, and the new expanded value is
                // passed on as the flag for the search check.
                childItem.SetVisibility(value);
            }
        }
    }

    public bool HasParent => this.VisualParent is not null;

    public bool HasIntersection
    {
        get => this.hasIntersection;
        set => this.Set(ref this.hasIntersection, value);
    }

    public bool ShowDefaultValues => this.BaseServices.Repository.Settings.GetShowDefaultValues();
    public bool ShowOnlyObjectsCustomValues => this.BaseServices.Repository.Settings.GetShowOnlyObjectsCustomValues();

    public IExpandableItem GetVisualParent()
    {
        return this.VisualParent;
    }

    public abstract void UpdateView();

    public abstract string GetIntersectionTooltip();

    protected abstract void NavigateToProjectionSource(BaseRuleViewModel ruleViewModel);

    /// <summary>
    /// Visibility comes from SearchState, using this row's search string, the row itself and the
    /// flag handed down. The pass then stops at a visible row that has children but whose stored
    /// expanded state is false. Those children keep their current visibility until the row is
    /// expanded, when the IsExpanded setter starts the pass again. Otherwise the same flag is
    /// passed to every child.
    /// </summary>
    private void SetVisibility(bool value)
    {
        this.IsVisible = SearchState.GetIsItemVisibleBySearchString(this.searchString, this, value);

        // in case if current item visibility is false (based on search) and current
        // node expanded state is false - it means visibility for childs based
        // if node state will not changed node childs visibility will be wrong
        // it means that childs should not be update if node is not expanded and item itself not visible
        if (this.Children.Count > 0 && this.IsVisible && !this.BaseServices.VisualStateService.GetNodeExpandedState(this.dataDomain, this.Scope))
        {
            return;
        }

        foreach (var childItem in this.Children)
        {
            childItem.SetVisibility(value);
        }
    }

    /// <summary>
    /// Returns the descendants in depth-first order, each child followed by its own descendants,
    /// without this row itself. If A has children B and C, and B has child D, the result for A is
    /// B, D, C.
    /// </summary>
    public IReadOnlyList<BaseHierarchicalConstraintItemViewModel> GetChildrenRecursive()
    {
        var result = new List<BaseHierarchicalConstraintItemViewModel>();
        CollectChildrenRecursive(this, result);
        return result;
    }

    public IScopeData GetSourceScope()
    {
        return this.Scope;
    }
    
    /// <summary>
    /// The same list is passed down every call, so every level appends to one result.
    /// </summary>
    private static void CollectChildrenRecursive(BaseHierarchicalConstraintItemViewModel item, List<BaseHierarchicalConstraintItemViewModel> result)
    {
        foreach (BaseHierarchicalConstraintItemViewModel child in item.Children)
        {
            result.Add(child);
            CollectChildrenRecursive(child, result);
        }
    }

    /// <summary>
    /// Rule-state hooks that subclasses implement for their own rule types.
    /// </summary>
    public abstract void TryUpdateRuleState(RuleType ruleType);
    public abstract void ResetChildRulesState();
    public abstract BaseRuleViewModel GetRuleWithHierarchyByType(RuleType ruleType);
    public abstract bool HasOverridenRules();
}
