/*
 * Identifies one workspace connection by name, id, connection type and hosting URL, in the shape
 * the login methods of IRepository take.
 */
using Melnotro.Altimade.Contracts.Enums;

namespace Melnotro.Altimade.Contracts.Model.Workspaces
{
    public interface IWorkspaceConnectionInfo
    {
        string Name { get; }
        string Id { get; }
        WorkspaceConnectionType Type { get; }
        string HostingUrl { get; }
    }
}
