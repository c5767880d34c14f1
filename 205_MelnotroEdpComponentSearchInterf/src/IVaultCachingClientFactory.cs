namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>
/// Gives the offline client of the server last connected to, when it is the given one.
/// </summary>
public interface IVaultCachingClientFactory
{
    bool TryGetClient(string serverGuid, out IVaultCachingClientUlb? client);
}
