namespace Melnotro.Dxp.Edms.VaultCachingClient;

internal static class Utils
{
    /// <summary>A new GUID, as the cache's tables key their rows.</summary>
    public static string GenerateGuid() => Guid.NewGuid().ToString();
}
