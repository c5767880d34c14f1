/*
 * The base for one filter value: it holds selected, enabled and visible flags, matches search text
 * against DisplayValue, and raises the shared "ParameterFiltersChanged" event through the event
 * manager when the selection changes. Freeze and Unfreeze on that same event let callers change
 * many values quietly and then raise one notification through ForceRaiseSelectionChanged.
 * IsModified records that selection changed since the last ClearModified on the group.
 */
namespace Melnotro.Edp.Search.Common.View.ViewModels;

using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Services;

[DebuggerDisplay("{DisplayValue}|Selected={IsSelected}|Enabled={IsEnabled}")]
public abstract class FilterValueViewModel : NotifyPropertyChangedBase
{
    private bool isSelected;
    private bool isEnabled;
    private bool isVisible;
    private ICommand clickCommand;

    public abstract string DisplayValue { get; }

    public abstract string BreadcrumpText { get; }

    protected IEventManager EventManager { get; }

    public virtual ParameterFilterValue Value { get; }

    public ICommand UnselectCommand { get; }

    public ParameterFilterGroupViewModel? ParentViewModel { get; set; }

    public bool IsModified { get; set; }

    public bool IsSelected
    {
        get => this.isSelected;
        set
        {
            // This runs before the new value is stored, so the comparison uses the old value; once
            // true, it stays true until the group calls ClearModified.
            this.IsModified = this.IsModified || value != this.isSelected;
            this.SetAndRunTask(ref this.isSelected, value, this.OnSelectionChangedAsync);
        }
    }

    public bool IsEnabled { get => isEnabled; set => this.Set(ref this.isEnabled, value); }

    public bool IsVisible { get => isVisible; set => this.Set(ref this.isVisible, value); }

    public virtual bool IsMatch(string filter) => IsMatchByBaseRule(filter);

    /// <summary>
    /// An empty filter matches everything; otherwise the filter is a case-insensitive substring
    /// search, so "ab" matches "Cable".
    /// </summary>
    protected bool IsMatchByBaseRule(string filter) => string.IsNullOrEmpty(filter) || DisplayValue.IndexOf(filter, StringComparison.OrdinalIgnoreCase) > -1;

    /// <summary>
    /// The command is created once, on first access.
    /// </summary>
    public ICommand BreadCrumpClickCommand => clickCommand ?? (clickCommand = new SimpleCommand(BreadCrumpClickExecute));

    protected virtual void BreadCrumpClickExecute() => this.ParentViewModel?.OnBreadCrumpClick(this);

    /// <summary>
    /// This raises the event name that FiltersViewModel handles to refresh its selection state.
    /// </summary>
    protected virtual Task OnSelectionChangedAsync() => EventManager.RaiseEvent("ParameterFiltersChanged");

    protected FilterValueViewModel(IEventManager eventManager, ParameterFilterValue value)
    {
        this.EventManager = eventManager;
        this.Value = value;
        this.UnselectCommand = new SimpleCommand(() => this.IsSelected = false);
        // New values start enabled and visible, and they start unselected.
        this.isEnabled = true;
        this.isVisible = true;
    }

    /// <summary>
    /// Must be paired with UnFreezeSelectionChangedEvents, since both act on the one event name
    /// shared by all values.
    /// </summary>
    public virtual void FreezeSelectionChangedEvents() => this.EventManager.Freeze("ParameterFiltersChanged");

    public virtual void UnFreezeSelectionChangedEvents() => this.EventManager.Unfreeze("ParameterFiltersChanged");

    /// <summary>
    /// Runs the selection-changed task without a change to IsSelected; SetSelected uses it after
    /// its frozen changes.
    /// </summary>
    public void ForceRaiseSelectionChanged() => this.ExecuteTaskAsync(this.OnSelectionChangedAsync, nameof(this.IsSelected));
}
