/*
 * Immutable IWorkspaceConnectionInfo whose values are fixed at construction; DxpHelper fills
 * HostingUrl for cloud workspaces and leaves it null for AFS servers.
 */
namespace ProjectHistory.Connection
{
    public class WorkspaceConnectionInfo : IWorkspaceConnectionInfo
    {
        public WorkspaceConnectionInfo(string name, string id, WorkspaceConnectionType type, string hostingUrl)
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
}
