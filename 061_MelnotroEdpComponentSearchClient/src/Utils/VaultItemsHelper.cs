/*
 * Fetches vault items for a set of GUIDs, sorted with an empty sort list, and returns them as an
 * interface list in one awaitable call.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rt_EDMS;
using rt_basic;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;

public static class VaultItemsHelper
{
    public static async Task<IInterfaceList> GetLastRevisionsAsync(IEDMS_Vault vault, IEnumerable<string> itemGuids, bool forceRefresh = false)
    {
        return (await vault.Items.GetItemsByGUIDSortedAsync(itemGuids, new ILB_SortList(), forceRefresh)).GetUlbItems();
    }
}
