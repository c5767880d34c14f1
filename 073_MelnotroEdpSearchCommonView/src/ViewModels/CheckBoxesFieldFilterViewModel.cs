/*
 * A checkbox-list filter group: it filters its values by its own list text box, the shared search
 * text and a subclass hook, and picks a sort comparer from the group's value kind or id. The
 * filter predicate keeps state: topCounter counts the matching values seen during one pass of the
 * collection view, and RefreshView zeroes it before the base refresh runs the predicate again.
 * While the list is collapsed, unselected values stop showing once 8 matches are counted, but
 * selected values are still tested.
 */
namespace Melnotro.Edp.Search.Common.View.ViewModels;

using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.ViewModels.Filters.Comparers;

public class CheckBoxesFieldFilterViewModel : ParameterFilterGroupViewModel
{
    private bool isListExpanded;
    private string? filterListValues;
    /// <summary>
    /// Together with ExpandedItemHeight this gives ExpandedListMaxHeight: 20 * 20 = 400.
    /// </summary>
    private const int ExpandedVisibleItemsCount = 20;
    private const int ExpandedItemHeight = 20;
    /// <summary>
    /// Number of values that matched so far in the current filter pass; only RefreshView resets it.
    /// </summary>
    private int topCounter;
    private IComparer<ParameterFilterValueViewModel> valuesComparer;

    /// <summary>
    /// Toggling refreshes the view so that the 8-value cap in the predicate is applied or lifted.
    /// </summary>
    public bool IsListExpanded { get => isListExpanded; set => SetAndRun(ref isListExpanded, value, RefreshView); }

    public string? ListFilterString
    {
        get => filterListValues;
        set
        {
            // The text is stored upper-cased, and the view is refreshed only when Set reports a
            // change.
            if (this.Set(ref filterListValues, value.ToUpper()))
            {
                RefreshView();
            }
        }
    }

    public bool ShowFilter { get; }

    public int ExpandedListMaxHeight => ExpandedVisibleItemsCount * ExpandedItemHeight;

    protected override Predicate<object?> ValuesFilterPredicate =>
        occ =>
        {
            // Items that are not value view models are never hidden here.
            if (occ is not ParameterFilterValueViewModel fvv)
            {
                return true;
            }

            // Example: collapsed, with 8 matches already counted, a 9th unselected value is hidden
            // without being tested, while a selected one still goes through the match test and can
            // raise the count further.
            if (!IsListExpanded && !fvv.IsSelected && topCounter >= 8)
            {
                return false;
            }

            // All three must hold: an empty list filter passes, the shared search text goes
            // through the value's own IsMatch, and the subclass hook must agree.
            var isMatch = (string.IsNullOrEmpty(ListFilterString) || fvv.IsMatch(ListFilterString)) && fvv.IsMatch(GeneralSearchBoxFilterString) && CustomFilterMatchConditions(fvv);
            if (isMatch)
            {
                topCounter++;
            }

            return isMatch;
        };

    /// <summary>
    /// Extra condition for subclasses; by default it accepts every value.
    /// </summary>
    protected virtual bool CustomFilterMatchConditions(ParameterFilterValueViewModel filter) => true;

    public CheckBoxesFieldFilterViewModel(string id, string name, bool isMostRelevant, IList<ParameterFilterValueViewModel> values, bool showFilter, FilterGroup group, SearchTextViewModel searchTextViewModel, ParameterFiltersViewModel parameterFiltersViewModel)
        : base(id, name, isMostRelevant, values, group, searchTextViewModel, parameterFiltersViewModel)
    {
        this.ShowFilter = showFilter;
    }

    /// <summary>
    /// Same as the full constructor, with showFilter set to true.
    /// </summary>
    public CheckBoxesFieldFilterViewModel(string id, string name, bool isMostRelevant, IList<ParameterFilterValueViewModel> values, FilterGroup group, SearchTextViewModel searchTextViewModel, ParameterFiltersViewModel parameterFiltersViewModel)
        : this(id, name, isMostRelevant, values, true, group, searchTextViewModel, parameterFiltersViewModel)
    {
    }

    public override void RefreshView()
    {
        // Must come before the base refresh, or the count from the previous pass would carry over
        // and hide values too early.
        this.topCounter = 0;

        base.RefreshView();
    }

    /// <summary>
    /// Same as the base GetSelected, except that the result is always marked as not a range.
    /// </summary>
    public override FilterGroup GetSelected()
    {
        var values = GetFlatList().Where(v => v.IsSelected).Select(v => v.Value);
        var result = this.Group.Copy();
        result.Values = values.Cast<ParameterFilterValue>();
        result.IsRange = false;
        return result;
    }

    public override void OnFilterSettingsApplied() => this.RefreshView();

    /// <summary>
    /// Built once from Group on first use; a later change of Group does not rebuild it.
    /// </summary>
    protected override IComparer<ParameterFilterValueViewModel> ValuesComparer => valuesComparer ?? (valuesComparer = CreateComparer(Group));

    private static IComparer<ParameterFilterValueViewModel> CreateComparer(FilterGroup group)
    {
        IComparer<ParameterFilterValueViewModel> result;
        // Decimal values get numeric ordering, the two named groups get EqualComparer, and
        // everything else gets natural text ordering; the id test here is ordinal and
        // case-sensitive.
        if (group.ValueDescriptor.ValueKind == ValueKind.Decimal)
        {
            result = new DigitalFilterValueComparer();
        }
        else if (string.Equals(group.Id, "_CertLevel") || string.Equals(group.Id, "_ModelType"))
        {
            result = new EqualComparer();
        }
        else
        {
            result = new TextValueNaturalComparer();
        }

        return result;
    }
}
