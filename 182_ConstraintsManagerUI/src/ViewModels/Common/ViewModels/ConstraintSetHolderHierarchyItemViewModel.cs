using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;

namespace ConstraintsManager.UI.ViewModels.Common.ViewModels;

/// <summary>
/// Tree node of a scope that a constraint set can be assigned to: the sets offered, the one
/// assigned, and the in-place editing of it. Choosing a set stores it, lets the subclass apply it
/// (UpdateConstraintSet) and then tells that it changed (OnConstraintSetChanged).
/// </summary>
public abstract class ConstraintSetHolderHierarchyItemViewModel<TConstraintSetItemViewModel> : BaseHierarchicalConstraintItemViewModel, IConstraintSetHolderHierarchyItem
    where TConstraintSetItemViewModel : ViewModelBase
{
    protected TConstraintSetItemViewModel constraintSet;

    private bool isEditingConstraintSet;
    private ICommand startEditConstraintSetCommand;
    private ICommand saveConstraintSetCommand;
    private ICommand cancelEditConstraintSetCommand;

    protected ConstraintSetHolderHierarchyItemViewModel(
        DataDomain dataDomain,
        IScopeData scopeData,
        BaseHierarchicalConstraintItemViewModel visualParent,
        IViewModelBaseServices modelBaseServices)
        : base(dataDomain, scopeData, visualParent, modelBaseServices)
    {
    }

    /// <summary>
    /// Every set that may be chosen, the empty one first.
    /// </summary>
    public ObservableCollectionEx<TConstraintSetItemViewModel> AvailableConstraintSets { get; } = new();

    /// <summary>
    /// What the set chooser shows: the sets valid for the board, headed by an assigned one that is not.
    /// </summary>
    public ObservableCollectionEx<object> VisibleConstraintSets { get; } = new();

    /// <summary>
    /// The assigned constraint set changed.
    /// </summary>
    public event EventHandler ConstraintSetChanged;

    public abstract bool IsConstraintSetAssigned { get; }

    public TConstraintSetItemViewModel ConstraintSet
    {
        get => this.constraintSet;
        set
        {
            if (Equals(this.constraintSet, value))
            {
                return;
            }

            this.constraintSet = value;
            this.UpdateConstraintSet(value);
            this.OnConstraintSetChanged();
        }
    }

    object IConstraintSetHolderHierarchyItem.ConstraintSet => this.ConstraintSet;

    public bool IsEditingConstraintSet
    {
        get => this.isEditingConstraintSet;
        set => this.Set(ref this.isEditingConstraintSet, value);
    }

    public ICommand StartEditConstraintSetCommand => this.startEditConstraintSetCommand ??=
        new RelayCommand(this.StartEditConstraintSet, () => this.IsConstraintSetAssigned && !this.IsEditingConstraintSet && !this.IsReadOnly);

    public ICommand SaveConstraintSetCommand => this.saveConstraintSetCommand ??=
        new RelayCommand(this.SaveConstraintSet, () => this.IsEditingConstraintSet);

    public ICommand CancelEditConstraintSetCommand => this.cancelEditConstraintSetCommand ??=
        new RelayCommand(this.CancelEditConstraintSet, () => this.IsEditingConstraintSet);

    public abstract void ForceRefreshConstraintSets(object set);

    protected virtual void OnConstraintSetChanged()
    {
        this.OnPropertyChanged(nameof(this.ConstraintSet));
        this.OnPropertyChanged(nameof(this.IsConstraintSetAssigned));
        this.ConstraintSetChanged?.Invoke(this, EventArgs.Empty);
    }

    protected abstract void UpdateConstraintSet(TConstraintSetItemViewModel setData);

    protected abstract void StartEditConstraintSet();

    protected abstract void CancelEditConstraintSet();

    protected abstract void SaveConstraintSet();
}
