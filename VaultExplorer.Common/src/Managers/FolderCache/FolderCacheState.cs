namespace VaultExplorer.Common.Managers.FolderCache
{
    /// <summary>
    /// What the explorer knows of a folder's cached items: whether they are in step with the vault.
    /// </summary>
    public class FolderCacheState
    {
        public FolderCacheState(bool isSynced)
        {
            IsSynced = isSynced;
        }

        public bool IsSynced { get; }
    }
}
