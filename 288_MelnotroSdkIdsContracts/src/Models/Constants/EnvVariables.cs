namespace Melnotro.Sdk.Ids.Contracts.Models.Constants;

public static class EnvVariables
{
    /// <summary>
    /// If set to true – prevents IDS from syncing session cache with the distributed cache.
    /// </summary>
    public const string DisableSessionCacheSync = "MELNOTRO_SESSION_CACHE_SYNC_DISABLE";
}
