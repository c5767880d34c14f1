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
    }
}
