/*
 * A generic base for a filter group: it holds the value view models, builds a WPF collection view
 * over them lazily, with a sort comparer and a filter predicate, and keeps the values' selected
 * and enabled states in step with a FilterGroup DTO. Update and SetSelected take state in from a
 * FilterGroup, while GetSelected and the SelectedFilterValue getter build one from the selected
 * values. Subclasses widen the value set through GetFlatList and change the visible set through
 * ValuesFilterPredicate and ValuesComparer. VisibleValuesCount holds the result of the last
 * RefreshView.
 */
namespace Melnotro.Edp.Search.Common.View.ViewModels;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.ViewModels.Filters.Comparers;

[DebuggerDisplay("{Name}|{HasSelected}")]
public abstract class FilterGroupViewModel<T> : NotifyPropertyChangedBase where T : FilterValueViewModel
{
    private ICollectionView visibleValues;
    private bool isExpanded;

    /// <summary>
    /// When true, the shared search text counts as empty, so every value passes the search part of
    /// the filter.
    /// </summary>
    protected bool IgnoreInnerFiltering { get; set; }

    protected string GeneralSearchBoxFilterString => IgnoreInnerFiltering ? string.Empty : this.SearchTextViewModel.Value;

    public string Id { get; }

    public string Name { get; }

    public bool IsMultiSelectMode { get; set; }

    public FilterGroup Group { get; protected set; }

    public bool IsExpanded
    {
        get => this.isExpanded;
        // Expanding or collapsing refreshes the view and recounts the visible values.
        set => SetAndRun(ref this.isExpanded, value, RefreshView);
    }

    /// <summary>
    /// These three are computed over GetFlatList on every read; nothing is cached.
    /// </summary>
    public bool IsModified => GetFlatList().Any(c => c.IsModified);

    public int SelectedCount => GetFlatList().Count(c => c.IsSelected);

    public bool HasSelected => GetFlatList().Any(c => c.IsSelected);

    public ObservableCollectionEx<T> Values { get; }

    public virtual IEnumerable<T> BreadCrumpValues => Values.Where(v => v.IsSelected);

    public ICollectionView VisibleValues
    {
        get
        {
            // GetDefaultView returns the same view for the same Values collection, so the Filter
            // and CustomSort set here also apply to any other binding that uses that default view.
            if (this.visibleValues == null)
            {
                this.visibleValues = CreateVisibleValues();
                // The predicate is read only once, here, so a subclass's ValuesFilterPredicate
                // must be ready by the first access.
                VisibleValues.Filter = ValuesFilterPredicate;
            }

            return this.visibleValues;
        }
    }

    protected virtual Predicate<object?> ValuesFilterPredicate => fc;

    /// <summary>
    /// Passed to FilterGeneralComparer when the view is created; null unless a subclass overrides
    /// it.
    /// </summary>
    protected virtual IComparer<ParameterFilterValueViewModel> ValuesComparer { get; }

    /// <summary>
    /// Number of items that passed the filter at the last RefreshView.
    /// </summary>
    internal int VisibleValuesCount { get; private set; }

    protected SearchTextViewModel SearchTextViewModel { get; }

    protected FilterGroupViewModel(string id, string name, IList<T> values, SearchTextViewModel searchTextViewModel)
    {
        this.Values = new ObservableCollectionEx<T>(values);
        this.Id = id;
        this.Name = name;
        this.isExpanded = true;

        this.SearchTextViewModel = searchTextViewModel;
    }

    public virtual void RefreshView()
    {
        // A view that does not exist yet is not refreshed; reading VisibleValues below creates it
        // and applies the filter.
        if (this.visibleValues != null)
        {
            VisibleValues.Refresh();
        }

        // The count comes from enumerating the filtered view, so it reflects the predicate as it
        // just ran.
        VisibleValuesCount = VisibleValues.Cast<object>().Count();
    }

    protected virtual IEnumerable<T> GetFlatList() => this.Values;

    public virtual void Reset(bool freezeEvents = false)
    {
        foreach (var item in this.GetFlatList())
        {
            // With freezeEvents, each item's selection-changed event is frozen around its own
            // changes, and the finally block unfreezes it even if a setter throws.
            if (freezeEvents)
            {
                item.FreezeSelectionChangedEvents();
            }

            try
            {
                item.IsEnabled = true;
                item.IsSelected = false;
                item.IsVisible = true;
            }
            finally
            {
                if (freezeEvents)
                {
                    item.UnFreezeSelectionChangedEvents();
                }
            }
        }
    }

    public virtual void Update(FilterGroup group)
    {
        this.Group = group;
        // Values listed in the group become enabled; other values are disabled only when nothing
        // is selected. Example: with nothing selected and group values {A}, B is disabled and A is
        // enabled; if B is already selected, B keeps its state. Selection itself is never changed
        // here.
        var selValues = new HashSet<ParameterFilterValue>(group.Values);
        var hasSelectedItems = GetFlatList().Any(v => v.IsSelected);
        foreach (var item in GetFlatList())
        {
            var shouldBeEnabled = selValues.Contains(item.Value);
            if (!hasSelectedItems && !shouldBeEnabled)
            {
                item.IsEnabled = false;
            }

            if (!item.IsEnabled && shouldBeEnabled)
            {
                item.IsEnabled = true;
            }
        }
    }

    public void ClearModified()
    {
        foreach (var value in this.Values)
        {
            value.IsModified = false;
        }
    }

    public virtual void SetSelected(FilterGroup group)
    {
        this.Group = group;
        var selValues = new HashSet<ParameterFilterValue>(group.Values);
        T? lastSelected = null;
        foreach (var value in GetFlatList())
        {
            var shouldBeSelected = selValues.Contains(value.Value);
            // Only values whose selection differs are touched, each with its event frozen, so
            // these changes raise no events one by one.
            if (value.IsSelected != shouldBeSelected)
            {
                value.FreezeSelectionChangedEvents();

                value.IsSelected = shouldBeSelected;

                value.UnFreezeSelectionChangedEvents();

                if (lastSelected == null && shouldBeSelected)
                {
                    lastSelected = value;
                }
            }
        }

        // One notification is raised, by the first value that became selected; if every change was
        // a deselection, none is raised here.
        lastSelected?.ForceRaiseSelectionChanged();
        OnSelectionChanged();
    }

    public virtual FilterGroup GetSelected()
    {
        var values = GetFlatList().Where(v => v.IsSelected).Select(v => v.Value);
        // The result is a copy of Group whose values are only the selected ones.
        var result = this.Group.Copy();
        result.Values = values.Cast<ParameterFilterValue>();
        return result;
    }

    public T? SelectedFilterValue
    {
        // The getter returns the first selected value from a snapshot of the flat list.
        get => GetFlatList().ToList().FirstOrDefault(c => c.IsSelected);
        set
        {
            // Null clears every selection; otherwise only the given value is selected. The new
            // FilterGroup has an empty id and name and keeps the Hrid and descriptor, and
            // SetSelected stores it as Group.
            var values = value == null ? Enumerable.Empty<ParameterFilterValue>() : new[] { value.Value };
            this.SetSelected(new FilterGroup(string.Empty, string.Empty, this.Group.Hrid, isMostRelevant: false, values.Cast<ParameterFilterValue>(), this.Group.ValueDescriptor));
        }
    }

    public virtual void OnSelectionChanged()
    {
        this.RaisePropertyChanged(nameof(HasSelected));
        this.RaisePropertyChanged(nameof(SelectedFilterValue));
    }

    public virtual void OnFilterSettingsApplied()
    {
    }

    private ICollectionView CreateVisibleValues()
    {
        var result = CollectionViewSource.GetDefaultView(Values);

        if (result is ListCollectionView listCollectionView)
        {
            // CustomSort is set only when the default view is a ListCollectionView; otherwise the
            // values stay unsorted.
            listCollectionView.CustomSort = new NonGenericComparer<ParameterFilterValueViewModel>(new FilterGeneralComparer(this.ValuesComparer));
        }

        return result;
    }

    /// <summary>
    /// Items that are not T pass; T items must match the shared search text, which is empty while
    /// IgnoreInnerFiltering is set.
    /// </summary>
    private bool fc(object? o) => !(o is T fvv) || fvv.IsMatch(GeneralSearchBoxFilterString);
}
