/*
 * Drives a modal dialog for choosing one component to replace a generic component, with the search
 * pre-filled from a GenericComponentSearchInfo. ShowModal stores that info before calling
 * ShowModalCore, and DoSearch dereferences it, so it must be set first. DoSearch builds the
 * sources, selects the requested category, waits for category processing, resets filters, runs the
 * keyword search, refreshes facets and then ticks filter values matching the requested filter
 * texts. Each requested filter name whose texts are not all matched is reported to analytics as
 * unmatched. Accept is enabled only while exactly one component is selected.
 */
using Melnotro.Controls.Wpf.Documentation;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Dto.Dialogs;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.ViewModels;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Analytics = Melnotro.Edp.Search.Common.X2.Analytics;

namespace Melnotro.Edp.ComponentSearch.View.Dialogs;

public class GenericComponentReplaceDialogPresenter : SearchDialogPresenterBase
{
    private readonly IEventManager eventManager;
    private GenericComponentSearchInfo searchInfo;

    public GenericComponentReplaceDialogPresenter(Views.ComponentSearchControl control, ViewModels.ComponentSearchViewModel viewModel, IInternalOptions options, IEventManager eventManager)
        : base(control, viewModel)
    {
        // This dialog shows managed sources only; the flag is written on the options object passed
        // in, not on a copy held here.
        options.IsOnlyManagedSources = true;
        viewModel.Mode = ComponentsPanelMode.ReplaceGenericComponent;
        viewModel.SelectedComponentsChanged += ViewModel_SelectedComponentsChanged;
        this.eventManager = eventManager;
    }

    protected override Melnotro.Controls.Wpf.Documentation.HelpKey HelpKey { get; }

    protected override string SettingsKeyFormat { get; }

    protected override string DefaultDialogName => "Replace Generic Component";

    /// <summary>
    /// The searchInfo is not null-checked here, but DoSearch reads its members. Multi-select is
    /// always off for this dialog.
    /// </summary>
    public SearchDialogResult ShowModal(GenericComponentSearchInfo searchInfo, bool returnRevision)
    {
        this.searchInfo = searchInfo;
        return ShowModalCore(returnRevision, false);
    }

    protected override async void DoSearch()
    {
        var sourcesViewModel = ViewModel.SearchSourcesViewModel;
        // ConfigureAwait(true) resumes on the captured context, which the view-model updates after
        // each await rely on.
        await sourcesViewModel.CreateSourcesForGenericComponentReplace().ConfigureAwait(true);
        // An empty or null component type falls back to selecting the first category.
        if (!string.IsNullOrEmpty(searchInfo.ComponentType))
        {
            sourcesViewModel.CategoriesPanel.SelectCategoryByHridOrFirst(searchInfo.ComponentType);
        }
        else
        {
            sourcesViewModel.CategoriesPanel.SelectFirstIfNeeded();
        }

        // The current context is read only after this wait, so it belongs to the category just
        // selected.
        await eventManager.WaitForEventProcessingFinished("CategorySelected");

        var context = sourcesViewModel.GetCurrentContext();
        var searchContextViewModel = context.SearchContextViewModel;
        // Filters are reset before searching, so selections from an earlier use do not narrow the
        // new results.
        searchContextViewModel.ResetAllFilters();
        // A null keyword is searched as an empty string.
        var keyword = searchInfo.Keyword ?? string.Empty;
        await searchContextViewModel.SearchAsync(keyword).ConfigureAwait(true);
        // Facets are refreshed before matching, because SelectValuesByText matches against the
        // filter values they provide.
        await searchContextViewModel.UpdateFacetsIfNeeded(true);
        SelectValuesByText(context.ParameterFilters, searchInfo.AppliedFilters);
    }

    /// <summary>
    /// Filter groups are walked in displayed order. A group is matched by Hrid or Name, and each of
    /// its values that matches a remaining text is selected, with that text then consumed. For
    /// example, with {"Resistance": {"10k", "x"}} and a group offering 10k and 22k, 10k is selected
    /// and "x" is left over, so Resistance is reported as unmatched at the end.
    /// </summary>
    private static void SelectValuesByText(ParameterFiltersViewModel parameterFilters, IDictionary<string, ISet<string>> namesAndValuesText)
    {
        var remaining = new Dictionary<string, ISet<string>>();

        // Entries whose texts are all null or empty are skipped and never tracked. An entry kept
        // here still copies its empty strings, and these can keep it from being removed below.
        foreach (var kvp in namesAndValuesText.Where(t => t.Value.Any(v => !string.IsNullOrEmpty(v))))
        {
            // The sets are copied so that removing consumed texts never changes the caller's
            // dictionary.
            remaining[kvp.Key] = new HashSet<string>(kvp.Value);
        }

        // Iterate over groups rather over searchInfo to preserve correct order of values
        foreach (var parameterFilterGroup in parameterFilters.Groups)
        {

            // The out set is the one stored in remaining, so the Remove below consumes texts from
            // it directly.
            if (TryGetValueForFilterGroup(remaining, parameterFilterGroup, out var values, out var name))
            {
                foreach (var parameterFilter in parameterFilterGroup.Values)
                {
                    if (TryGetMatchingValue(parameterFilter, values, parameterFilterGroup.Group.ValueDescriptor, out var value))
                    {
                        parameterFilter.IsSelected = true;
                        Analytics.GenericComponentsMonitor.TrackParameterModified(name, false);
                        // Removing the matched text stops it from selecting a second value in the
                        // same group.
                        values.Remove(value);
                    }
                }

                //remove empty parameter filters
                if (!values.Any())
                {
                    // The key removed is the one that matched, which is either the Hrid or the
                    // Name.
                    remaining.Remove(name);
                }
            }
        }

        // Every entry still left had at least one text that matched no value, so it is reported
        // with true.
        foreach (var r in remaining)
        {
            Analytics.GenericComponentsMonitor.TrackParameterModified(r.Key, true);
        }
    }

    /// <summary>
    /// Try to find a value in <paramref name="values"/> which matches the string values of <paramref name="parameterFilterGroup"/>
    /// </summary>
    /// <param name="parameterFilterGroup">The parameter filter group.</param>
    /// <param name="values">The set of string values.</param>
    /// <param name="descriptor">The descriptor of the value.</param>
    /// <param name="value">The matched value, <see cref="string.Empty"/> if no match found.</param>
    /// <returns><see langword="true"/> if a match found; otherwise, <see langword="false"/></returns>
    private static bool TryGetMatchingValue(ParameterFilterValueViewModel parameterFilterGroup, ISet<string> values, Edp.Search.Common.Interfaces.Dto.Filters.ValueDescriptor descriptor, out string value)
    {
        // The first pass tries Matches on each text, comparing display text and then dimensional
        // value. Only if that fails does the plain-number fallback run. HashSet order decides
        // which text wins if several match.
        value = string.Empty;
        foreach (var svalue in values)
        {
            if (Matches(parameterFilterGroup, svalue, descriptor))
            {
                value = svalue;
                return true;
            }
        }

        // find non-matching digital value
        if (ParameterFilterDigitalValueMatches(parameterFilterGroup, values, out value))
        {
            return true;
        }

        return false;
    }

    private static bool Matches(ParameterFilterValueViewModel parameterFilterGroup, string value, Edp.Search.Common.Interfaces.Dto.Filters.ValueDescriptor descriptor)
    {
        // An exact display text match counts first, ignoring case with invariant culture.
        if (string.Equals(parameterFilterGroup.DisplayValue, value, StringComparison.InvariantCultureIgnoreCase))
        {
            return true;
        }

        if (parameterFilterGroup.DigitalValue.HasValue)
        {
            //we need descriptor because of different dimensions
            var unit = descriptor.Unit?.Id;
            // Without a unit id no DimValue can be built, so the method falls through to false.
            if (unit.HasValue)
            {
                var parameterFilterGroupDim = new Melnotro.Data.Dimensional.DimValue(parameterFilterGroup.DigitalValue.Value, unit.Value);

                // Parsing first uses the descriptor's dimension when one is set. If that is absent
                // or fails, a parse with no dimension is tried. The text matches only if the
                // parsed value compares equal to the filter's value in the descriptor's unit.
                if ((descriptor.Dimension.HasValue && Melnotro.Data.Dimensional.DimValue.TryParse(value, descriptor.Dimension.Value, out var stringDim))
                    || Melnotro.Data.Dimensional.DimValue.TryParse(value, out stringDim))
                {
                    return parameterFilterGroupDim.CompareTo(stringDim) == 0;
                }
            }
        }

        return false;
    }

    private static bool ParameterFilterDigitalValueMatches(ParameterFilterValueViewModel parameterFilterGroup, ISet<string> values, out string value)
    {
        value = string.Empty;
        // Null inputs and values without a number give no match rather than an exception.
        if (values is null || parameterFilterGroup is null || !parameterFilterGroup.DigitalValue.HasValue)
        {
            return false;
        }

        foreach (var v in values)
        {
            if (DoubleEquals(parameterFilterGroup.DigitalValue.Value, v))
            {
                value = v;
                return true;
            }
        }

        return false;

        // double.TryParse without a culture uses the current culture, and Equals needs exact
        // equality. So "4.70" matches 4.7, while "4.7000001" does not.
        bool DoubleEquals(double f, string str) => double.TryParse(str, out var val) && f.Equals(val);
    }

    private static bool TryGetValueForFilterGroup(IDictionary<string, ISet<string>> remaining, ParameterFilterGroupViewModel parameterFilterGroup, out ISet<string> values, out string name)
    {
        // The Hrid is preferred as the key. If it is null or absent, the display name is tried,
        // and name is set to it even when that lookup fails.
        if (parameterFilterGroup.Group.Hrid is not null && remaining.TryGetValue(parameterFilterGroup.Group.Hrid, out values))
        {
            name = parameterFilterGroup.Group.Hrid;
            return true;
        }

        name = parameterFilterGroup.Name;
        return remaining.TryGetValue(parameterFilterGroup.Name, out values);
    }

    #region Event Handling
    private void ViewModel_SelectedComponentsChanged(IEnumerable<ComponentViewModel> selectedComponents)
    {
        // A null sequence gives null, which is not equal to 1, so accept is disabled.
        DialogModel.CanAccept = selectedComponents?.Count() == 1;
    }
    #endregion
}
