/*
 * A parameter filter group with favorite and relevance flags and a link to the parent filters
 * panel. The constructor makes itself the ParentViewModel of each value, so a breadcrumb click on
 * a value reaches OnBreadCrumpClick and then the parent's NavigateTo. IsMatch decides whether the
 * group shows for a search, and as it does so it sets IgnoreInnerFiltering and refreshes the view.
 */
namespace Melnotro.Edp.Search.Common.View.ViewModels;

using System;
using System.Collections.Generic;
using System.Windows;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;

public abstract class ParameterFilterGroupViewModel : FilterGroupViewModel<ParameterFilterValueViewModel>
{
    private bool isFavoriteFiltersEnabled;
    private DateTime isFavoriteTimeStamp;
    private bool isFavorite;

    public bool IsMostRelevant { get; }

    public bool IsFavorite
    {
        get => this.isFavorite;
        set => this.Set(ref this.isFavorite, value);
    }

    public DateTime IsFavoriteTimeStamp
    {
        get => this.isFavoriteTimeStamp;
        set => this.Set(ref this.isFavoriteTimeStamp, value);
    }

    public bool IsFavoriteFiltersEnabled
    {
        get => this.isFavoriteFiltersEnabled;
        set => this.Set(ref this.isFavoriteFiltersEnabled, value);
    }

    public bool IsTopRelevant { get; private set; }

    public void SetIsTopRelevant(bool value) => IsTopRelevant = value;

    public bool IsTopMostRelevant { get; private set; }

    public void SetIsTopMostRelevant(bool value) => IsTopMostRelevant = value;

    /// <summary>
    /// True above 8 values, the same limit the collapsed checkbox list uses.
    /// </summary>
    public bool CanShowMore => Values.Count > 8;

    public ParameterFiltersViewModel? ParentViewModel { get; }

    public bool IsMatch(string filter)
    {
        // Example: the filter "volt" matches the name "Voltage", so inner filtering is switched
        // off, every value shows, and the result is true. Otherwise the values are filtered by the
        // search text, and the group matches when at least one value stays visible.
        if (string.IsNullOrEmpty(filter) || Name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) > -1)
        {
            IgnoreInnerFiltering = true;
            RefreshView();
            return true;
        }

        IgnoreInnerFiltering = false;
        RefreshView();
        return VisibleValuesCount > 0;
    }

    protected ParameterFilterGroupViewModel(string id, string name, bool isMostRelevant, IList<ParameterFilterValueViewModel> values, FilterGroup group, SearchTextViewModel searchTextViewModel, ParameterFiltersViewModel? parentViewModel)
            : base(id, name, values, searchTextViewModel)
    {
        Group = group;
        IsMostRelevant = isMostRelevant;
        ParentViewModel = parentViewModel;

        foreach (var value in values)
        {
            // Each value's ParentViewModel is set so that its breadcrumb click comes back to this
            // group.
            value.ParentViewModel = this;
        }
    }

    /// <summary>
    /// Navigation goes to this group whichever value was clicked; with no parent, nothing happens.
    /// </summary>
    public void OnBreadCrumpClick(FilterValueViewModel filterValueViewModel) => this.ParentViewModel?.NavigateTo(this);
}
