/*
 * Builds the group view model for a FilterGroup DTO, picking the control type from the group id,
 * the number of usable values and the range flag. Value view models are built only for values with
 * a non-empty Value, and all of them share the factory's event manager and the group's value
 * descriptor. Groups that are ranges and have more than 8 values also get a
 * RangeFilterValueViewModel, built with the config's LimitRangeExtremums flag. When the group view
 * model is created, the favorite-filters flag is copied onto it.
 */
namespace Melnotro.Edp.Search.Common.View.ViewModels;

using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.ViewModels.Filters;

public sealed class FilterGroupViewModelFactory
{
    private readonly IEventManager eventManager;
    private readonly ParameterFiltersViewModel parameterFiltersViewModel;
    private readonly FilterGroupViewModelFactoryConfig config;

    public FilterGroupViewModelFactory(IEventManager eventManager, ParameterFiltersViewModel parameterFiltersViewModel, FilterGroupViewModelFactoryConfig config)
    {
        this.eventManager = eventManager;
        this.parameterFiltersViewModel = parameterFiltersViewModel;
        this.config = config;
    }

    private ParameterFilterValueViewModel BuildValueViewModel(ParameterFilterValue value, ValueDescriptor valueDescriptor) => new ParameterFilterValueViewModel(this.eventManager, value, valueDescriptor);

    private RangeFilterValueViewModel BuildRangeValueViewModel(FilterGroup group) => new RangeFilterValueViewModel(this.eventManager, group, config.LimitRangeExtremums);

    public ParameterFilterGroupViewModel? CreateFilterGroup(FilterGroup group, SearchTextViewModel searchTextViewModel, bool isFavoriteFiltersEnabled = false)
    {
        var groupId = group.Id;
        var groupName = group.Name;
        var groupIsMostRelevant = group.IsMostRelevant;
        var valueViewModels = GetValueViewModels(group);

        ParameterFilterGroupViewModel? groupViewModel;
        // These two ids, matched case-insensitively, always become checkbox lists whatever the
        // count, or null when no values are left.
        if (string.Equals(groupId, "_CertLevel", StringComparison.OrdinalIgnoreCase) ||
            string.Equals(groupId, "_ModelType", StringComparison.OrdinalIgnoreCase))
        {
            groupViewModel = valueViewModels.Count < 1 ? null : new CheckBoxesFieldFilterViewModel(groupId, groupName, groupIsMostRelevant, valueViewModels, group, searchTextViewModel, parameterFiltersViewModel);
        }
        else
        {
            // Example: 0 values gives null, 2 gives toggle buttons, 5 gives checkboxes, 12 gives
            // checkboxes when the group is not a range and a ranged checkbox list when it is. A
            // range group with 8 or fewer values is not treated as a range.
            switch (valueViewModels.Count)
            {
                case >= 1 and < 4:
                    groupViewModel = new ToggleButtonsFieldFilterViewModel(groupId, groupName, groupIsMostRelevant, valueViewModels, group, searchTextViewModel, parameterFiltersViewModel);
                    break;
                case >= 4 and <= 8:
                    groupViewModel = new CheckBoxesFieldFilterViewModel(groupId, groupName, groupIsMostRelevant, valueViewModels, group, searchTextViewModel, parameterFiltersViewModel);
                    break;
                case > 8 when !group.IsRange:
                    groupViewModel = new CheckBoxesFieldFilterViewModel(groupId, groupName, groupIsMostRelevant, valueViewModels, group, searchTextViewModel, parameterFiltersViewModel);
                    break;
                case > 8 when group.IsRange:
                    groupViewModel = new RangedCheckBoxListViewModel(groupId, groupName, groupIsMostRelevant, valueViewModels, group, searchTextViewModel, parameterFiltersViewModel, this.BuildRangeValueViewModel(group));
                    break;
                default:
                    return null;
            }
        }

        if (groupViewModel != null)
        {
            groupViewModel.IsFavoriteFiltersEnabled = isFavoriteFiltersEnabled;
        }

        return groupViewModel;
    }

    private List<ParameterFilterValueViewModel> GetValueViewModels(FilterGroup group)
    {
        // OfType drops values that are not ParameterFilterValue, and the Where drops those with a
        // null or empty Value, so Count above counts only usable values.
        return group
            .Values
            .OfType<ParameterFilterValue>()
            .Where(x => !string.IsNullOrEmpty(x.Value))
            .Select(value => BuildValueViewModel(value, group.ValueDescriptor))
            .ToList();
    }

    /// <summary>
    /// Sums only the non-null counts and returns null when there are none. Example: {3, null, 4}
    /// gives 7, and {null} gives null.
    /// </summary>
    private long? GetResultsCount(IEnumerable<long?> values)
    {
        var columns = values.Where(v => v.HasValue).ToArray();
        if (columns.Length == 0)
        {
            return null;
        }

        return columns.Sum(v => v!.Value);
    }
}
