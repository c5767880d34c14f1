using System.Collections.Concurrent;
using System.Linq;

namespace VaultExplorer.Common.Managers.FolderCache
{
    /// <summary>
    /// The cache state of each folder, per vault and per search service (its token). A folder
    /// with no state kept is not synced.
    /// </summary>
    public static class FoldersCacheStateManager
    {
        private static readonly ConcurrentDictionary<(string Vault, string Folder, string Token), FolderCacheState> states =
            new ConcurrentDictionary<(string, string, string), FolderCacheState>();

        public static FolderCacheState GetState(string vaultGuid, string folderGuid, string token)
        {
            return states.TryGetValue((vaultGuid, folderGuid, token), out var state) ? state : new FolderCacheState(false);
        }

        public static void SetState(string vaultGuid, string folderGuid, string token, FolderCacheState state)
        {
            states[(vaultGuid, folderGuid, token)] = state;
        }

        /// <summary>All folders' states of one search service.</summary>
        public static void RemoveState(string token)
        {
            Remove(key => key.Token == token);
        }

        /// <summary>One folder's states for every search service.</summary>
        public static void RemoveState(string vaultGuid, string folderGuid)
        {
            Remove(key => key.Vault == vaultGuid && key.Folder == folderGuid);
        }

        public static void ClearStates()
        {
            states.Clear();
        }

        private static void Remove(System.Func<(string Vault, string Folder, string Token), bool> match)
        {
            foreach (var key in states.Keys.Where(match).ToList())
            {
                states.TryRemove(key, out _);
            }
        }
    }
}
