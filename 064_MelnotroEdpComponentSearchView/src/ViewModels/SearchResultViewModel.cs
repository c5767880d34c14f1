/*
 * Keeps the data of the results grid. FoundComponents holds the component rows, and
 * GridItemsSource is rebuilt from them after every change, with a closing row added when any row
 * exists. The columns belong to the shared column manager. Their settings are saved and reloaded
 * through the options manager under the current category context's search-source key. A new search
 * clears the rows and settles the columns first, while later pages only append rows not yet
 * present.
 */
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
    /// columns (kept by the context's column manager) and their settings, stored per category
    /// context by the options manager.
    /// </summary>
    public class SearchResultViewModel : NotifyPropertyChangedBase
    {
        private readonly ComponentSearchViewModel componentSearchViewModel;
        private readonly IComponentSearchOptionsManager optionsManager;
        /// <summary>
        /// SupressGridChageEvents declares blocks and AreGridChangeEventsSupressed reports them;
        /// nothing in this class checks the state itself.
        /// </summary>
        private readonly EventsBlocker gridEventsBlocker = new EventsBlocker();
        /// <summary>
        /// One closing-row instance, reused on every rebuild.
        /// </summary>
        private readonly LastRowViewModel lastRow = new LastRowViewModel();

        private readonly ColumnManager columnManager;

        public SearchResultViewModel(ComponentSearchViewModel componentSearchViewModel, IComponentSearchOptionsManager optionsManager, ColumnManager columnManager)
        {
            this.componentSearchViewModel = componentSearchViewModel;
            this.optionsManager = optionsManager;
            this.columnManager = columnManager;
        }

        /// <summary>Names this result's filters (one filter view model a result).</summary>
        public string SearchResultKey { get; } = Guid.NewGuid().ToString();

        public ObservableCollectionEx<ColumnViewModel> Columns => columnManager.Columns;

        public ObservableCollectionEx<ComponentViewModel> FoundComponents { get; } = new ObservableCollectionEx<ComponentViewModel>();

        /// <summary>The found components and, when there are any, the closing row.</summary>
        public ObservableCollectionEx<IGridRow> GridItemsSource { get; } = new ObservableCollectionEx<IGridRow>();

        /// <summary>
        /// Re-announced after each rebuild, since grouping is read from the columns rather than
        /// stored.
        /// </summary>
        public bool IsDataGrouped => Columns.Any(c => c.IsGrouped());

        public bool AreGridChangeEventsSupressed => gridEventsBlocker.EventsBlocked;

        public IDisposable SupressGridChageEvents() => gridEventsBlocker.DeclareBlock();

        public void SetItemsSource(IEnumerable<ComponentViewModel> items, bool clearResult, ISearchSource searchSource, bool addPartSearch)
        {
            // Materialised once, so the incoming sequence is enumerated only once for both the
            // column check and the rows.
            var list = items.ToList();
            if (clearResult)
            {
                FoundComponents.Clear();
                // Stored settings are applied only when no columns exist yet, so existing columns
                // are kept; EnsureColumns then sees this source and the new rows.
                if (!Columns.Any())
                {
                    ReloadSearchResultSettingsForCurrentContext();
                }

                columnManager.EnsureColumns(searchSource, list);
            }

            // Rows FoundComponents already contains are skipped; a page that repeats two shown
            // rows and brings three new ones adds only the three.
            foreach (var item in list.Where(i => !FoundComponents.Contains(i)))
            {
                FoundComponents.Add(item);
            }

            UpdateGridItems();
        }

        public void RemoveAll(IEnumerable<ComponentViewModel> items)
        {
            // Matched by revision Guid rather than by instance; the matches are copied to a list
            // first so the collection is not changed while it is being enumerated.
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
            // Matched by ItemGuid ignoring case, so every shown revision of a deleted item goes,
            // and "ABC" matches "abc".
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

        public SearchResultSettings GetCurrentSearchResultSettings() => columnManager.GetSettings();

        public void SaveSettings()
        {
            // Nothing is saved without a current category context or while there are no columns,
            // so an empty column set never overwrites stored settings.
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
            // Without force, a key that already has settings keeps them and the columns are left
            // alone; otherwise the parent's settings are stored under the subcategory's key and
            // applied.
            if (!force && optionsManager.IsSearchSettingExist(key))
            {
                return;
            }

            optionsManager.SaveSearchSettings(key, settings);
            columnManager.ApplySettings(settings);
        }

        public void ReloadSearchResultSettingsForCurrentContext()
        {
            var key = componentSearchViewModel.CurrentCategoryContext?.GetCurrentSearchSourceKey();
            // Settings are applied only when some are stored for the key; otherwise the columns
            // stay as they are.
            if (key != null && optionsManager.IsSearchSettingExist(key))
            {
                columnManager.ApplySettings(optionsManager.LoadSearchSettings(key));
            }
        }

        private void UpdateGridItems()
        {
            // Rebuilt in full each time, in FoundComponents order, then the closing row: 3 rows
            // give 4 grid items and 0 rows give none.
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
