/*
 * Immutable record of a workspace connection: its name, id and connection type, plus a hosting URL
 * that stays null unless one is supplied.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.ServerModule;

public class WorkspaceConnectionInfo : IWorkspaceConnectionInfo
{
    public WorkspaceConnectionInfo(string name, string id, WorkspaceConnectionType type, string hostingUrl = null)
    {
        Name = name;
        Id = id;
        Type = type;
        HostingUrl = hostingUrl;
    }

    public string Name { get; }
    public string Id { get; }
    public WorkspaceConnectionType Type { get; }
    public string HostingUrl { get; }
}
