using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Flags of a vault request.
    /// </summary>
    public enum TEDMS_VaultFlag : byte
    {
        edmsWait,
        edmsShowDialog,
        edmsForceRefresh,
        edmsRefreshAfterAddUpdate,
        ECreateCredentials,
        EEditData,
        ERefreshCache,
        eVF_SOAP,
        eVF_AsyncComms,
        eEDMVAULT_RefreshIfOldTimeStampBased,
        eEDMVAULT_SavedStateIfPossible,
        EDM_VAULT_UPDATE_CACHE,
        EDM_VAULT_RUN_SYNCHRONOUSLY,
        // The vault explorer's flag: a request may be answered from the vault's cache.
        EDMSVF_EDMSVF_AllowCachedData,
        // The component template editor's flag: a request goes to the vault itself, not a cache.
        IEDMS_VaultFlag_direct_vault_query,
        // Part 137's name of the flag that shows a failed request's message.
        evfEmitErrorMessage = edmsShowDialog,
        // The datasheet aspect's flags: an added object comes back with the properties the vault computes
        // on adding; folders come with their system dates.
        eVaultFlag_UpdateAddOnComputedProperties,
        eVaultFlag_IncludeSystemDates,
        // The lifecycle aspect's flag: a failed request shows no error.
        DoNotReportErrors,
        // The approval requests folder's name (298): the basic request, nothing asked besides.
        TEDMS_VaultFlag_BasicFlags,
        // The part requests' name (302): the request waits for its answer.
        VF_WaitForever = edmsWait,
        // The revision previews' names (305): a refresh forced; a download that overwrites the local
        // files, keeps a local copy, or is not made; a request that does not wait.
        TEDMS_VaultFlag_ForceRefresh = edmsForceRefresh,
        TEDMS_VaultFlag_OverwriteExisting,
        TEDMS_VaultFlag_CreateLocalCopy,
        EDMS_VAULT_FLAG_NO_DOWNLOADING,
        edmsvf_DontWait,
        // The template manager's: a change is made even while the multi-site replication holds a lock.
        efIgnoreMultiSiteReplicationLock,
        // The explorer's (317): a search that tells cases apart, the trashed (soft deleted) objects too.
        VaultFlg_CaseSensitiveSearch,
        VaultFlg_Trashed,
        // The PDN analyzer's (271) flag of its request for a component's datasheet links.
        EdmVltFlag_LockLT,
    }
}
