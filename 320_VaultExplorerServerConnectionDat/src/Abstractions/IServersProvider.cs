/*
 * Contract for listing known servers and for reporting whether any server, or any cloud workspace,
 * exists.
 */
using System.Collections.Generic;
using VaultExplorer.ServerConnection.Datalayer.Data;

namespace VaultExplorer.ServerConnection.Datalayer.Abstractions
{
    public interface IServersProvider
    {
        List<ServerInfo> GetAvailableServers();

        bool IsAnyAvailableServer { get; }

        bool IsAvailableWorkspace { get; }
    }
}
