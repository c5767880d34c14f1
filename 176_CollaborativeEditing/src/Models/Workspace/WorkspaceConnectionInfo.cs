using CollaborativeEditing.Interfaces.Workspace;

namespace CollaborativeEditing.Models.Workspace
{
    /// <summary>A workspace the user can connect to: its name, id (vault GUID), kind and address.</summary>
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
