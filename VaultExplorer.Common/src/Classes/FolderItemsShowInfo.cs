namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// What a folder's item list shows: all pages at once, hidden items, only latest revisions.
    /// </summary>
    public struct FolderItemsShowInfo
    {
        public FolderItemsShowInfo(bool allPages, bool hiddenItems, bool latestRevisions = false)
        {
            AllPages = allPages;
            HiddenItems = hiddenItems;
            LatestRevisions = latestRevisions;
        }

        public bool AllPages { get; set; }

        public bool HiddenItems { get; set; }

        public bool LatestRevisions { get; set; }

        /// <summary>
        /// The all-pages option counts only when testShowAllOption is set.
        /// </summary>
        public bool EqualTo(FolderItemsShowInfo other, bool testShowAllOption)
        {
            return HiddenItems == other.HiddenItems
                && LatestRevisions == other.LatestRevisions
                && (!testShowAllOption || AllPages == other.AllPages);
        }
    }
}
