/*
 * Name, ID, WorkspaceConnectionType and hosting URL of one workspace connection.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.Contracts
{
    public interface IWorkspaceConnectionInfo
    {
        string Name { get; }

        string Id { get; }

        WorkspaceConnectionType Type { get; }

        string HostingUrl { get; }
    }
}
