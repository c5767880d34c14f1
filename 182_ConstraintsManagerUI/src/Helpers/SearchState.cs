/*
 * Snapshots each item's expanded and visible flags by Scope.Identity, filters a flat list of tree
 * items by a search string, and restores the snapshot when the string is cleared. SetItemsState
 * has to run before a search, or clearing the search falls back to making every item visible and
 * expanded. A non-empty search runs three passes over the same list: it marks matches, then
 * expands the parents of visible items, then collapses visible items that have no visible
 * children. GetIsItemVisibleBySearchString is a separate stateless check.
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.UI.ViewModels;
using ConstraintsManager.UI.ViewModels.Common.Extensions;
using ConstraintsManager.UI.ViewModels.Common.GridSource;

namespace ConstraintsManager.UI.Helpers
{
    public class SearchState
    {
        /// <summary>
        /// Entries are written through the indexer, so two items with the same identity keep only
        /// the last item's flags.
        /// </summary>
        private readonly Dictionary<string, (bool IsExpanded, bool IsVisible)> beforeSearchItemsState = new();

        /// <summary>
        /// Example: with "abc" and expectedValue false the result is false without any matching;
        /// with "abc" and true, it is true only if the item or one of its direct children matches.
        /// </summary>
        public static bool GetIsItemVisibleBySearchString<T>(string searchString, T item, bool expectedValue)
            where T : IBaseItemViewModel, ISearchItem<T>
        {
            if (string.IsNullOrEmpty(searchString))
            {
                return expectedValue;
            }

            if (!expectedValue)
            {
                return false;
            }

            return NavigationHelper.FilterBySearchString(item, searchString) ||
                   item.Children.Any(c => NavigationHelper.FilterBySearchString(c, searchString));
        }

        public void SetItemsState<T>(IEnumerable<T> items) where T : IBaseItemViewModel, ISearchItem<T>
        {
            // Clearing first keeps flags from an older snapshot from being restored onto items
            // that are not in the current list.
            beforeSearchItemsState.Clear();

            foreach (var item in items)
            {
                beforeSearchItemsState[item.Scope.Identity] = (item.IsExpanded, item.IsVisible);
            }
        }

        public void ApplySearchString<T>(string searchString, IReadOnlyList<T> items, bool needOfNullCheck)
            where T : class, IBaseItemViewModel, ISearchItem<T>
        {
            // With needOfNullCheck set, an empty string returns here, so items keep their filtered
            // state and the snapshot is not restored.
            if (needOfNullCheck && string.IsNullOrEmpty(searchString))
            {
                return;
            }

            if (string.IsNullOrEmpty(searchString))
            {
                foreach (var item in items)
                {
                    item.SearchString = searchString;
                    if (beforeSearchItemsState.TryGetValue(item.Scope.Identity, out var prevState))
                    {
                        item.IsExpanded = prevState.IsExpanded;
                        item.IsVisible = prevState.IsVisible;
                    }
                    else
                    {
                        // Items missing from the snapshot are fully shown, so nothing stays hidden
                        // after the search is cleared.
                        item.IsVisible = true;
                        item.IsExpanded = true;
                    }
                }
                return;
            }

            foreach (var item in items)
            {
                // Every item starts expanded; the third pass collapses the visible ones whose
                // children are all hidden.
                item.IsExpanded = true;
                item.SearchString = searchString;
                item.IsVisible = NavigationHelper.FilterBySearchString(item, searchString);
                item.ShowParentIfChildIsVisible();              
            }

            // This pass runs only after every item's visibility is set, so the parent checks see
            // final values.
            foreach (var item in items)
            {
                if (!item.IsVisible)
                {
                    continue;
                }

                if (item.HasParent &&
                    !item.GetVisualParent().IsExpanded)
                {
                    item.GetVisualParent().IsExpanded = true;
                }
            }

            foreach (var item in items)
            {
                if (!item.IsVisible || !item.HasChildren)
                {
                    continue;
                }

                var isAnyChildVisible = item.Children.Any(c => c.IsVisible);

                if (!isAnyChildVisible && item.IsExpanded)
                {
                    item.IsExpanded = false;
                }
            }
        }
    }
}
