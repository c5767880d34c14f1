/*
 * Keeps the part search filter group list sorted and tracks which groups the user marked as
 * favorite. Favorite state lives in a dictionary keyed by group id. It is loaded through
 * SetIsFavoriteSettings, pushed onto the groups whenever the group list changes or is rebuilt, and
 * updated when a group's IsFavorite changes, which also invokes the save callback. Rebuilt lists
 * are sorted with FilterGroupComparer before they are handed to the base class, and the visible
 * view uses the same comparer with live sorting on IsFavorite.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.PartSearch.Views.PartSearch.Options;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.ViewModels;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Filters
{
    public class PartSearchParameterFiltersViewModel : ParameterFiltersViewModel
    {
        private readonly Action? saveFavoriteFiltersSettings;
        /// <summary>
        /// Favorite settings keyed by group id; these, not the groups' own flags, are the source
        /// for reapplying favorites and for GetIsFavoriteSettings.
        /// </summary>
        private readonly ConcurrentDictionary<string, FavoriteFilterSetting> favoriteSettingsByGroupId = new();
        /// <summary>
        /// True while stored favorites are being copied onto groups, so the IsFavorite changes that
        /// result do not invoke the save callback.
        /// </summary>
        private bool isUpdateFavoritesInProgress;

        /// <summary>
        /// Each access returns a new comparer; it holds only its fixed criteria list, so separate
        /// instances order alike.
        /// </summary>
        protected override IComparer FilterGroupComparer => new FilterGroupComparer();

        public PartSearchParameterFiltersViewModel(Action? saveFavoriteFiltersSettings)
        {
            this.saveFavoriteFiltersSettings = saveFavoriteFiltersSettings;
            VisibleGroups.SortDescriptions.Add(new SortDescription(nameof(ParameterFilterGroupViewModel.IsFavorite), ListSortDirection.Descending));
            if (VisibleGroups is ListCollectionView listCollectionView)
            {
                listCollectionView.CustomSort = FilterGroupComparer;
            }

            if (VisibleGroups is ICollectionViewLiveShaping liveView)
            {
                // Live sorting on IsFavorite moves a group in the view as soon as it is marked or
                // unmarked, without a manual refresh.
                liveView.LiveSortingProperties.Add(nameof(ParameterFilterGroupViewModel.IsFavorite));
                liveView.IsLiveSorting = true;
            }

            Groups.CollectionChanged += (_, _) => UpdateFavoriteOnItems(Groups);
        }

        public bool IsEmpty => !Groups.Any();

        private void UpdateFavoriteOnItems(IList<ParameterFilterGroupViewModel> items)
        {
            isUpdateFavoritesInProgress = true;
            foreach (var item in items)
            {
                item.IsFavorite = favoriteSettingsByGroupId.TryGetValue(item.Id, out var favoriteFilterSetting);
                // Set after IsFavorite so that a stored timestamp replaces any timestamp set while
                // that change is handled; groups without a setting get the default value.
                item.IsFavoriteTimeStamp = favoriteFilterSetting?.TimeStamp ?? default;
            }

            isUpdateFavoritesInProgress = false;
        }

        public void SetIsFavoriteSettings(FavoriteFiltersSettings? favoriteFilterGroupIdsParam)
        {
            favoriteSettingsByGroupId.Clear();
            if (favoriteFilterGroupIdsParam is not null)
            {
                // ToDictionary throws if the settings contain the same GroupId twice.
                favoriteSettingsByGroupId.AddRange(favoriteFilterGroupIdsParam.FavoriteFiltersInfo.ToDictionary(x => x.GroupId));
            }

            UpdateFavoriteOnItems(Groups);
        }

        public List<FavoriteFilterSetting> GetIsFavoriteSettings() => favoriteSettingsByGroupId.Values.ToList();

        protected override void OnGroupPropertyChanged(object? sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ParameterFilterGroupViewModel.IsFavorite) && sender is ParameterFilterGroupViewModel group)
            {
                if (group.IsFavorite)
                {
                    group.IsFavoriteTimeStamp = DateTime.UtcNow;
                    // TryAdd keeps an existing entry, so re-marking a group that is already in the
                    // dictionary keeps its earlier stored timestamp.
                    favoriteSettingsByGroupId.TryAdd(group.Id, new FavoriteFilterSetting(group.Id, group.IsFavoriteTimeStamp));
                }
                else
                {
                    favoriteSettingsByGroupId.TryRemove(group.Id, out var _);
                }

                if (!isUpdateFavoritesInProgress)
                {
                    saveFavoriteFiltersSettings?.Invoke();
                }
            }
        }

        protected override void SetFilterGroups(IEnumerable<ParameterFilterGroupViewModel> parameterFilters, bool isFavoriteFiltersEnabled)
        {
            var items = parameterFilters.ToList();
            // Top-most flags and favorites must be set before sorting, since the comparer reads
            // both.
            items.ForEach(p => p.SetIsTopMostRelevant(FilterGroupExtensions.IsTopMostRelevant(p)));
            UpdateFavoriteOnItems(items);
            items.Sort((IComparer<ParameterFilterGroupViewModel>)FilterGroupComparer);
            base.SetFilterGroups(items, isFavoriteFiltersEnabled);
        }

        public override void Update(FilterGroupViewModelFactory factory, IEnumerable<FilterGroup> fieldFilters, bool isFavoriteFiltersEnabled = false)
        {
            // to make sure filters with selected values are displayed
            var selectedGroups = Groups.Where(g => g.HasSelected).ToDictionary(g => g.Id, v => v);

            // create the rest
            var manufacturerPartsFilters = fieldFilters
                .Where(v => !selectedGroups.ContainsKey(v.Id))
                .Select(f => factory.CreateFilterGroup(f, SearchText!, false))
                .Where(filter => filter is not null);

            // Groups with selections are kept as their existing instances, so their selected
            // values survive; only the other filters are rebuilt by the factory, whose null
            // results were dropped.
            var result = selectedGroups.Values.Union(manufacturerPartsFilters);
            SetResultsCount(result, fieldFilters);
            SetFilterGroups(result, isFavoriteFiltersEnabled);
            SearchText!.Reapply();
        }

        public void UnselectAllFilters()
        {
            foreach (var filterGroup in Groups)
            {
                // Only the selection flags are cleared; the groups themselves stay in place.
                filterGroup.Values.ForEach(v => v.IsSelected = false);
            }
        }
    }
}
