using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
using Melnotro.Edp.ComponentSearch.View.Utils;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    /// <summary>
    /// The results grid of a search context: the found components (with the closing row), the
    /// columns and their settings, stored per category context by the options manager.
    /// </summary>
    public class SearchResultViewModel : NotifyPropertyChangedBase
    {
        private readonly ComponentSearchViewModel componentSearchViewModel;
        private readonly IComponentSearchOptionsManager optionsManager;
        private readonly EventsBlocker gridEventsBlocker = new EventsBlocker();
        private readonly LastRowViewModel lastRow = new LastRowViewModel();

        public SearchResultViewModel(ComponentSearchViewModel componentSearchViewModel, IComponentSearchOptionsManager optionsManager)
        {
            this.componentSearchViewModel = componentSearchViewModel;
            this.optionsManager = optionsManager;
        }

        /// <summary>Names this result's filters (one filter view model a result).</summary>
        public string SearchResultKey { get; } = Guid.NewGuid().ToString();

        public ObservableCollectionEx<ColumnViewModel> Columns { get; } = new ObservableCollectionEx<ColumnViewModel>();

        public ObservableCollectionEx<ComponentViewModel> FoundComponents { get; } = new ObservableCollectionEx<ComponentViewModel>();

        /// <summary>The found components and, when there are any, the closing row.</summary>
        public ObservableCollectionEx<IGridRow> GridItemsSource { get; } = new ObservableCollectionEx<IGridRow>();

        public bool IsDataGrouped => Columns.Any(c => c.IsGrouped());

        public bool AreGridChangeEventsSupressed => gridEventsBlocker.EventsBlocked;

        public IDisposable SupressGridChageEvents() => gridEventsBlocker.DeclareBlock();

        public void SetItemsSource(IEnumerable<ComponentViewModel> items, bool clearResult, ISearchSource searchSource, bool addPartSearch)
        {
            var list = items.ToList();
            if (clearResult)
            {
                FoundComponents.Clear();
                EnsureColumns(searchSource, list);
            }

            foreach (var item in list.Where(i => !FoundComponents.Contains(i)))
            {
                FoundComponents.Add(item);
            }

            UpdateGridItems();
        }

        public void RemoveAll(IEnumerable<ComponentViewModel> items)
        {
            var keys = new HashSet<string>(items.Select(i => i.Guid));
            foreach (var found in FoundComponents.Where(c => keys.Contains(c.Guid)).ToList())
            {
                FoundComponents.Remove(found);
            }

            UpdateGridItems();
        }

        public void ExcludeComponentFromGrid(ComponentViewModel component) => RemoveAll(new[] { component });

        /// <summary>
        /// Removes the rows of the deleted items; false when none of them was shown.
        /// </summary>
        public bool RemoveDeletedItemsFromGrid(List<string> deletedItemGuids)
        {
            var deleted = FoundComponents.Where(c => deletedItemGuids.Contains(c.ItemGuid, StringComparer.OrdinalIgnoreCase)).ToList();
            if (deleted.Count == 0)
            {
                return false;
            }

            RemoveAll(deleted);
            return true;
        }

        public void ResetState()
        {
            FoundComponents.Clear();
            UpdateGridItems();
        }

        public SearchResultSettings GetCurrentSearchResultSettings() => new SearchResultSettings
        {
            Columns = Columns.Select(c => new SearchResultColumnSettings
            {
                FieldName = c.FieldName,
                IsVisible = c.IsVisible,
                Width = c.Width,
                SortOrder = (int)c.SortOrder,
                GroupIndex = c.GroupIndex
            }).ToList()
        };

        public void SaveSettings()
        {
            var key = componentSearchViewModel.CurrentCategoryContext?.GetCurrentSearchSourceKey();
            if (key != null && Columns.Any())
            {
                optionsManager.SaveSearchSettings(key, GetCurrentSearchResultSettings());
            }
        }

        /// <summary>
        /// Gives a subcategory the columns of its parent: those it never stored, or all when forced.
        /// </summary>
        public void InheritColumnsOptions(SearchResultSettings settings, CategoryContextViewModel category, bool force)
        {
            var key = category.GetCurrentSearchSourceKey();
            if (!force && optionsManager.IsSearchSettingExist(key))
            {
                return;
            }

            optionsManager.SaveSearchSettings(key, settings);
            ApplySettings(settings);
        }

        public void ReloadSearchResultSettingsForCurrentContext()
        {
            var key = componentSearchViewModel.CurrentCategoryContext?.GetCurrentSearchSourceKey();
            if (key != null && optionsManager.IsSearchSettingExist(key))
            {
                ApplySettings(optionsManager.LoadSearchSettings(key));
            }
        }

        private void ApplySettings(SearchResultSettings settings)
        {
            if (settings?.Columns == null || settings.Columns.Count == 0)
            {
                return;
            }

            Columns.Clear();
            foreach (var stored in settings.Columns)
            {
                Columns.Add(new ColumnViewModel(stored.FieldName, stored.IsVisible)
                {
                    Width = stored.Width,
                    SortOrder = (ColumnSortOrder)stored.SortOrder,
                    GroupIndex = stored.GroupIndex,
                    NeedsBestFit = stored.Width <= 0
                });
            }
        }

        /// <summary>
        /// The first results give the columns: the source's default fields shown, the other
        /// parameters of the found components hidden; stored columns win.
        /// </summary>
        private void EnsureColumns(ISearchSource searchSource, IEnumerable<ComponentViewModel> items)
        {
            if (!Columns.Any())
            {
                ReloadSearchResultSettingsForCurrentContext();
            }

            var defaults = searchSource?.DefaultFields ?? new List<string>();
            foreach (var field in defaults.Where(f => Columns.All(c => c.FieldName != f)))
            {
                Columns.Add(new ColumnViewModel(field, true));
            }

            var others = items.SelectMany(i => i.Component.DisplayedParameters ?? new List<Melnotro.Edp.ComponentSearch.Interfaces.Dto.ComponentParameter>())
                .Select(p => p.Name).Distinct();
            foreach (var field in others.Where(f => Columns.All(c => c.FieldName != f)).ToList())
            {
                Columns.Add(new ColumnViewModel(field, false));
            }
        }

        private void UpdateGridItems()
        {
            GridItemsSource.Clear();
            foreach (var component in FoundComponents)
            {
                GridItemsSource.Add(component);
            }

            if (FoundComponents.Any())
            {
                GridItemsSource.Add(lastRow);
            }

            OnPropertyChanged(nameof(IsDataGrouped));
        }
    }
}
