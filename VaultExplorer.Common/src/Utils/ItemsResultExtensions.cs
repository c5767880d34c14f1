using System.Collections.Generic;
using DXP;
using Rt_EDMS;

namespace VaultExplorer.Common.Utils
{
    /// <summary>
    /// An items result's revisions as a sequence.
    /// </summary>
    public static class ItemsResultExtensions
    {
        /// <summary>The revisions of an items result (none for no result).</summary>
        public static IEnumerable<IULB_ItemRevision> AsEnumerableRevisions(this IULB_ItemsResult itemsResult)
        {
            var revisions = itemsResult?.GetItemRevisions();
            for (int i = 0, count = revisions?.GetCount() ?? 0; i < count; i++)
            {
                if (revisions.Get(i) is IULB_ItemRevision revision)
                    yield return revision;
            }
        }

        /// <summary>The data folders of a data folders result.</summary>
        public static IEnumerable<IULB_DataFolder> AsEnumerable(this IULB_DataFoldersResult result)
        {
            var folders = result?.GetDataFolders();
            for (int i = 0, count = folders?.GetCount() ?? 0; i < count; i++)
            {
                if (folders.Get(i) is IULB_DataFolder folder)
                    yield return folder;
            }
        }

        /// <summary>The links of an item revision links result.</summary>
        public static IEnumerable<IULB_ItemRevisionLink> AsEnumerable(this IULB_ItemRevisionLinksResult result)
        {
            var links = result?.GetItemRevisionLinks();
            for (int i = 0, count = links?.GetCount() ?? 0; i < count; i++)
            {
                if (links.Get(i) is IULB_ItemRevisionLink link)
                    yield return link;
            }
        }

        /// <summary>The objects of a host list that are of the type.</summary>
        public static System.Collections.Generic.IEnumerable<T> AsEnumerable<T>(this rt_basic.IInterfaceList list)
        {
            for (int i = 0, count = list == null ? 0 : DXP.EdmsExtensions.GetCount(list); i < count; i++)
            {
                if (DXP.EdmsExtensions.Get(list, i) is T value)
                    yield return value;
            }
        }
    }
}
