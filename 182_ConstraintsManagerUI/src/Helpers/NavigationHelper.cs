namespace ConstraintsManager.UI.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ConstraintsManager.UI.Infrastructure.ViewModels;
    using ConstraintsManager.UI.ViewModels;

    /// <summary>
    /// Provides a set of static methods for various navigation scenarios.
    /// </summary>
    public static class NavigationHelper
    {
        /// <summary>
        /// Open all nodes in the tree viewmodel that contains items with name filtered by search string.
        /// </summary>
        /// <param name="items">Items to filter.</param>
        /// <param name="searchString">Search string.</param>
        /// <param name="navigationCallBack">Navigation callback.</param>
        public static void NavigateToScopeBySearchString<T>(IList<T> items, string searchString, EventHandler<(int parentIndex, int itemIndexToNavigate)> navigationCallBack)
                where T : ViewModelBase, INamedViewModel
        {
            // Only the first match is navigated to, in list order.
            var viewModel = items.FirstOrDefault(item => FilterBySearchString(item, searchString));
            if (viewModel != null)
            {
                // Passes the index of the matching item with 0 as the item index to navigate to.
                // The items list itself goes as the event sender.
                var index = items.IndexOf(viewModel);
                if (index >= 0)
                {
                    navigationCallBack.Invoke(items, (index, 0));
                }
            }
        }

        /// <summary>
        /// Filter items with name, that contains filter.
        /// </summary>
        /// <param name="namedViewModel">Item to filter.</param>
        /// <param name="filter">String filter.</param>
        /// <returns>True, if item is suitable for filter.</returns>
        public static bool FilterBySearchString(INamedViewModel namedViewModel, string filter)
        {
            // An empty or null filter matches every item, so the first item is chosen.
            if (string.IsNullOrEmpty(filter))
            {
                return true;
            }

            // Substring match that ignores case using ordinal comparison, so "net" matches
            // "GND_NET". Name must not be null.
            return namedViewModel.Name.IndexOf(filter, StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
