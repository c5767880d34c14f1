/*
 * Holds the parameter filter groups for a component search and keeps them in step with a
 * SearchRequestParameters model in both directions. Selection changes in the view are written into
 * the model, and model Changed events are read back into the groups. Favorite groups are kept in a
 * dictionary keyed by group Id, which is reapplied to the groups whenever the group collection
 * changes. Update rebuilds the groups from server results, keeping groups that already have a
 * selection. The current search source type drives both the sort comparer and whether the
 * ComponentType group is shown.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Melnotro.Edp.Search.Common.View.ViewModels.Filters;
using DevExpress.Xpf.Core.Native;
using DevExpress.Mvvm.Native;
using static Melnotro.Edp.ComponentSearch.ServerWrapper.Utils.ParameterUtils;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Filters
{
    public class ComponentSearchParameterFiltersViewModel : ParameterFiltersViewModel
    {
        private SearchSourceType currentSearchSourceType;

        /// <summary>
        /// Holds the favorite state for every group Id, so a group rebuilt by Update gets its
        /// favorite flag and timestamp back.
        /// </summary>
        private readonly ConcurrentDictionary<string, FavoriteFilterSetting> favoriteSettingsByGroupId =
            new ConcurrentDictionary<string, FavoriteFilterSetting>();

        public ComponentSearchParameterFiltersViewModel(SearchRequestParameters searchRequestParameters)
        {
            RequestParameters = searchRequestParameters;

            VisibleGroups.SortDescriptions.Add(new SortDescription(nameof(ParameterFilterGroupViewModel.IsFavorite),
                ListSortDirection.Descending));

            if (VisibleGroups is ListCollectionView listView)
                listView.CustomSort = FilterGroupComparer;

            // Live sorting re-sorts the view when a group's IsFavorite changes, without rebuilding
            // the collection.
            if (VisibleGroups is ICollectionViewLiveShaping viewLiveShaping)
            {
                viewLiveShaping.LiveSortingProperties.Add(nameof(ParameterFilterGroupViewModel.IsFavorite));
                viewLiveShaping.IsLiveSorting = true;
            }

            // Any change to Groups pushes the stored favorite state onto every group, including
            // ones just added.
            Groups.CollectionChanged += (sender, args) => { UpdateFavoriteOnItems(Groups); };

            searchRequestParameters.Changed += FiltersChanged;
        }

        public SearchRequestParameters RequestParameters { get; }

        public bool IsEmpty => !Groups.Any();

        /// <summary>
        /// Builds a new comparer on each access from the current source type, so callers must read
        /// it again after the type changes.
        /// </summary>
        protected override IComparer FilterGroupComparer => new FilterGroupComparer(currentSearchSourceType);

        /// <summary>
        /// This stores the type and gives the view a comparer built for it. The visibility of groups
        /// follows it the next time the predicate is used.
        /// </summary>
        public void SetSearchSourceType(SearchSourceType searchSourceType)
        {
            currentSearchSourceType = searchSourceType;
            if (VisibleGroups is ListCollectionView listView)
                listView.CustomSort = FilterGroupComparer;
        }

        private void UpdateFavoriteOnItems(IList<ParameterFilterGroupViewModel> items)
        {
            foreach (var viewModel in items)
            {
                viewModel.IsFavorite = favoriteSettingsByGroupId.TryGetValue(viewModel.Id, out var setting);
                // This runs after IsFavorite is set, so the stored timestamp is what stays on the
                // view model. A group with no entry gets the default timestamp.
                viewModel.IsFavoriteTimeStamp = setting?.TimeStamp ?? default;
            }
        }

        public void SetSettings(FavoriteFiltersSettings favoriteFilterGroupIdsParam)
        {
            // Replaces all stored favorites; if two entries share a GroupId, the later one wins.
            favoriteSettingsByGroupId.Clear();
            foreach (var info in favoriteFilterGroupIdsParam.FavoriteFiltersInfo) favoriteSettingsByGroupId[info.GroupId] = info;
            UpdateFavoriteOnItems(Groups);
        }

        public List<FavoriteFilterSetting> GetIsFavoriteSettings()
        {
            return favoriteSettingsByGroupId.Values.ToList();
        }

        protected override void OnGroupPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ParameterFilterGroupViewModel.IsFavorite))
                if (sender is ParameterFilterGroupViewModel viewModel)
                {
                    // Marking a group as favorite stamps the current UTC time. TryAdd leaves an
                    // existing entry for that Id untouched, and unmarking removes it.
                    if (viewModel.IsFavorite)
                    {
                        viewModel.IsFavoriteTimeStamp = DateTime.UtcNow;
                        favoriteSettingsByGroupId.TryAdd(viewModel.Id, new FavoriteFilterSetting(viewModel.Id, viewModel.IsFavoriteTimeStamp));
                    }
                    else
                    {
                        favoriteSettingsByGroupId.TryRemove(viewModel.Id, out _);
                    }
                }
        }

        public override void OnSelectionChanged(Action<string>? additionalActionForChangedGroup = null)
        {
            // The model is updated before the base handler runs, so anything the base triggers
            // sees the new selection.
            RequestParameters.ParameterFilters = GetSelected().ToList();
            RequestParameters.ParameterFiltersWithAllAvailableValues = GetSelectedGroups();
            base.OnSelectionChanged(additionalActionForChangedGroup);
        }

        private void FiltersChanged()
        {
            SynchronizeWithModel();
        }

        private void SynchronizeWithModel()
        {
            // Duplicate Ids in ParameterFilters make ToDictionary throw.
            var requestFilters = RequestParameters.ParameterFilters.ToDictionary(x => x.Id);
            SetSelected(requestFilters);

            // The selection is written back to the model only when filters are available and not
            // loading. Then the model holds what the groups actually accepted, not ids that match
            // no group.
            if (IsFilterAvailable && !IsLoading)
            {
                RequestParameters.ParameterFilters = GetSelected().ToList();
                RequestParameters.ParameterFiltersWithAllAvailableValues = GetSelectedGroups();
            }
        }

        private List<FilterGroup> GetSelectedGroups()
        {
            // Copies each selected group together with all of its values, not only the selected
            // ones, so later changes to the view models do not alter the model's list.
            return Groups.Where(x => x.HasSelected).Select(x =>
            {
                var filterGroup = x.Group.Copy();

                filterGroup.Values = x.Values.Select(y => y.Value.Copy()).ToList();

                return filterGroup;
            }).ToList();
        }

        /// <summary>
        /// Restores selection from the model and favorite state from the dictionary, then sorts
        /// with the current comparer before the base class takes the groups. It then syncs the
        /// model.
        /// </summary>
        protected override void SetFilterGroups(IEnumerable<ParameterFilterGroupViewModel> parameterFilters,
            bool isFavoriteFiltersEnabled)
        {
            var filterGroups = parameterFilters.ToList();

            var modelFiltersById = RequestParameters.ParameterFilters.ToDictionary(x => x.Id);

            filterGroups.ForEach(p =>
            {
                p.SetIsTopRelevant(p.IsTopRelevant());

                if (modelFiltersById.TryGetValue(p.Id, out var modelFilterGroup))
                    p.SetSelected(modelFilterGroup);
            });

            UpdateFavoriteOnItems(filterGroups);

            filterGroups.Sort((IComparer<ParameterFilterGroupViewModel>)FilterGroupComparer);

            base.SetFilterGroups(filterGroups, isFavoriteFiltersEnabled);

            SynchronizeWithModel();
        }

        public override void Update(FilterGroupViewModelFactory factory,
            IEnumerable<FilterGroup> fieldFilters, bool isFavoriteFiltersEnabled = false)
        {
            // Groups that already have a selection are kept as the same view model objects, so
            // their selection survives a refresh.
            var selectedGroups = Groups
                .Where(g => g.HasSelected)
                .ToDictionary(g => g.Id, v => v);
            // Server groups whose Id is already selected are skipped, and groups the factory
            // cannot build (null) are dropped. For example, if A is selected and the server
            // returns A, B and C, the old A is kept and only B and C are created.
            var newFilters = fieldFilters
                .Where(v => !selectedGroups.ContainsKey(v.Id))
                .Select(f => factory.CreateFilterGroup(f, SearchText))
                .Where(filter => filter is not null)
                .ToList();

            var viewModels = selectedGroups.Values.Union(newFilters);

            SetResultsCount(viewModels, fieldFilters);

            SetFilterGroups(viewModels, isFavoriteFiltersEnabled);

            // The search text is reapplied because the new groups have not been filtered yet.
            SearchText.Reapply();
        }

        public void UnselectFilter(FilterInfo info)
        {
            var filterGroupViewModel = Groups.FirstOrDefault(x => x.Id == info.Filter.Id);
            if (filterGroupViewModel is null)
                return;

            // For a range group the whole range is reset and info.Value is ignored. For other
            // groups only the first value equal to info.Value is cleared. An unknown group or
            // value does nothing.
            if (info.Filter.IsRange)
            {
                if (filterGroupViewModel is IRangeFilter rangeFilter)
                {
                    rangeFilter.ResetRange();
                }                
            }
            else
            {
                var filterValueViewModel = filterGroupViewModel.Values.FirstOrDefault(x => Equals(x.Value, info.Value));
                if (filterValueViewModel is not null)
                    filterValueViewModel.IsSelected = false;
            }
        }

        public void UnselectAllFilters()
        {
            foreach (var filterGroupViewModel in Groups)
                filterGroupViewModel.Values.ForEach(v => v.IsSelected = false);
        }

        public void NavigateTo(FilterInfo info)
        {
            var filterGroupViewModel = Groups.FirstOrDefault(x => x.Id == info.Filter.Id);
            if (filterGroupViewModel is not null)
                NavigateTo(filterGroupViewModel);
        }

        /// <summary>
        /// Outside the Workspace source type, the group named after the ComponentType display name
        /// is hidden. Permanently excluded groups are always hidden, and any other group goes
        /// through the base predicate. Objects that are not groups pass.
        /// </summary>
        protected override Predicate<object> ValuesFilterPredicate => o =>
        {
            if (o is ParameterFilterGroupViewModel filterGroup)
            {
                if (currentSearchSourceType != SearchSourceType.Workspace
                    && filterGroup.Name == GetDisplayName("ComponentType"))
                {
                    return false;
                }

                if (!filterGroup.IsNotPermanentExcluded())
                {
                    return false;
                }

                return base.ValuesFilterPredicate(o);
            }

            return true;
        };

        protected override int TopVisibleFilters => 10;
    }

    /// <summary>
    /// Pairs a filter group with one of its values. The value may be null, which is the case for
    /// range groups, where UnselectFilter does not use it.
    /// </summary>
    public class FilterInfo
    {
        public FilterGroup Filter { get; }
        public ParameterFilterValue? Value { get; }

        public FilterInfo(FilterGroup filter, ParameterFilterValue? value)
        {
            this.Filter = filter;
            this.Value = value;
        }
    }
}
