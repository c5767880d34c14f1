namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// The servers the design host is connected to, its global libraries and the current server.
/// </summary>
public interface IAfsConnectionsProvider
{
    IEnumerable<IAfsConnectionInfo> GetServers();

    IEnumerable<IAfsConnectionInfo> GetGlobalLibraries();

    IAfsConnectionInfo GetCurrentServer();
}
