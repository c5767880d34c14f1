using System.Collections.Generic;
using Rt_EDMS;

namespace VaultExplorer.Common.Managers
{
    /// <summary>
    /// Finds folders' paths in a vault ("Parent\\Child", from the root down by HRID). The paths
    /// found are kept, so the items of one page that share folders ask the vault once.
    /// </summary>
    public class FolderSearchManager
    {
        private readonly IEDMS_Vault vault;
        private readonly Dictionary<string, string> paths = new Dictionary<string, string>();

        public FolderSearchManager(IEDMS_Vault vault)
        {
            this.vault = vault;
        }

        /// <summary>An unknown folder gives an empty path.</summary>
        public string GetFolderPathByGUID(string folderGuid)
        {
            if (string.IsNullOrEmpty(folderGuid))
            {
                return string.Empty;
            }

            if (paths.TryGetValue(folderGuid, out var path))
            {
                return path;
            }

            var folder = vault.FolderByGUID(folderGuid);
            if (folder == null)
            {
                path = string.Empty;
            }
            else
            {
                var parentPath = GetFolderPathByGUID(folder.GetParentFolderGUID());
                path = string.IsNullOrEmpty(parentPath) ? folder.GetHRID() : parentPath + "\\" + folder.GetHRID();
            }

            paths[folderGuid] = path;
            return path;
        }
    }
}
