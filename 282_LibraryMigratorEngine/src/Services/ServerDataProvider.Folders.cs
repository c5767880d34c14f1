using System.Collections.Generic;
using System.Linq;
using LibraryMigrator.Engine.Helpers;
using RTEdms = Rt_EDMS;

namespace LibraryMigrator.Engine.Services
{
    /// <summary>
    /// The provider's folder cache and component template search (written from their callers in
    /// ServerDataProvider).
    /// </summary>
    public partial class ServerDataProvider
    {
        private const string ContentTypeComponentTemplate = "CB449B31-5EA7-460D-BA8D-03E27DE04F84";

        /// <summary>
        /// The vault's component template revisions (the latest of each template); null when the
        /// search fails.
        /// </summary>
        private IEnumerable<RTEdms.IULB_ItemRevision> SearchTemplateRevisions()
        {
            var result = Vault.SearchItemRevisions(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,
                                                   ContentTypeComponentTemplate, string.Empty, string.Empty, 0,
                                                   new RTEdms.TEDMS_VaultFlags(), null, null);
            if (result is null || !(result.GetResult()?.GetSuccess() ?? false))
            {
                return null;
            }

            var revisions = Enumerable.Range(0, result.GetItemRevisionCount()).Select(result.GetItemRevision).Where(i => i is not null);
            return revisions.GroupBy(i => i.GetItemGUID()).Select(g => g.Last()).ToList();
        }

        /// <summary>
        /// Indexes every folder of the result and its subfolders by GUID and by parent.
        /// </summary>
        private void FillFolderCache(RTEdms.IULB_FoldersResult result)
        {
            if (result is null || !(result.GetResult()?.GetSuccess() ?? false))
            {
                return;
            }

            foreach (var folder in Melnotro.Dxp.Classes.InterfaceListExtensions.GetEnumerable<RTEdms.IULB_Folder>(result.GetFolders()).Where(i => i is not null))
            {
                AddFolderToCache(folder, folderCacheByGuid, folderCacheByParentGuid);
            }
        }

        /// <summary>
        /// The cached folder of that GUID; null when it is unknown or inactive.
        /// </summary>
        private RTEdms.IULB_Folder GetFolderByGuid(string folderGuid)
        {
            return folderCacheByGuid.TryGetValue(folderGuid ?? string.Empty, out var folder) ? folder : null;
        }
    }
}
