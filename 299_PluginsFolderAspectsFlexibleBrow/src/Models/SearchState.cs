using System;

namespace Plugins.FolderAspects.FlexibleBrowseItems.Wpf.Models
{
    /// <summary>
    /// Declares available search states.
    /// </summary>
    [Flags]
    public enum SearchState
    {
        /// <summary>
        /// The search state is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// A new search after critical changes.
        /// </summary>
        NewRequest = 1,

        /// <summary>
        /// The next page was requested.
        /// </summary>
        NextPageRequested = 2,

        /// <summary>
        /// All pages changed after critical changes.
        /// </summary>
        AllPagesChanged = 4,

        /// <summary>
        /// New critical fields arrived from KB editor.
        /// </summary>
        CriticalFieldsChanged = 8,

        /// <summary>
        /// Sorting columns and directions arrived from KB editor.
        /// </summary>
        SortOptionsChanged = 16
    }
}
