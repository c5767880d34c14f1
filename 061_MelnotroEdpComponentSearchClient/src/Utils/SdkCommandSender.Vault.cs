using System.Threading.Tasks;
using Rt_EDMS;

namespace Melnotro.Edp.ComponentSearch.ClientWrapper.Utils;

/// <summary>
/// The vault requests of the command sender: items and item revisions by their GUIDs, asked of the
/// vault asynchronously (refreshed from the server when forced) and completed by its callback.
/// </summary>
internal partial class SdkCommandSender
{
    private static Task<IULB_ItemsResult> GetItemsByGuidAsync(IEDMS_Vault vault, string[] itemGuids, bool forceRefresh, TEDMS_GetOptions options)
    {
        var completion = new TaskCompletionSource<IULB_ItemsResult>();
        vault.GetItemsByGUIDEx(itemGuids, options, GetFlags(forceRefresh), EdmAsyncCallback.ForCompletion(completion), null);
        return completion.Task;
    }

    private static Task<IULB_ItemRevisionsResult> GetItemRevisionsByGuidAsync(IEDMS_Vault vault, string[] revisionGuids, bool forceRefresh)
    {
        var completion = new TaskCompletionSource<IULB_ItemRevisionsResult>();
        vault.GetItemRevisionsByGUID(revisionGuids, GetFlags(forceRefresh), EdmAsyncCallback.ForCompletion(completion), null);
        return completion.Task;
    }

    private static TEDMS_VaultFlags GetFlags(bool forceRefresh)
    {
        var flags = TEDMS_VaultFlags.eVF_SOAP | TEDMS_VaultFlags.eVF_AsyncComms;
        if (forceRefresh)
        {
            flags.Set(TEDMS_VaultFlag.edmsForceRefresh);
        }

        return flags;
    }
}
