using Rt_EDMS;

namespace DXP
{
    /// <summary>
    /// Calls on the vault file cache given as an argument.
    /// </summary>
    public static class IEDMS_VaultFileCacheHelper
    {
        public static IEDM_AsyncFileResult GetCachedFilesForItemRevision(IEDMS_VaultFileCache cache, IEDMS_Vault vault, string revisionGuid,
            TEDMS_VaultFlags flags, IEDM_AsyncCallback callback, IEDM_AsyncContext context)
            => cache.GetCachedFilesForItemRevision(vault, revisionGuid, flags, callback, context);
    }
}
