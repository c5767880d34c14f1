using VaultExplorer.Aspect.Interfaces;

namespace VaultExplorer.Common.Entities.SDK.Notifications
{
    /// <summary>
    /// A folder aspect loaded a page of the folder's items: how many the folder holds, how many the page
    /// shows and which page it is (from 0); the explorer shows its paging from it.
    /// </summary>
    public class FolderItemsLoaded : IVaultExplorerNotification
    {
        public int TotalItemsCount { get; set; }

        public int CurrentPageItemsCount { get; set; }

        public int CurrentPage { get; set; }
    }
}
