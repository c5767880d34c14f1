/*
 * Immutable description of a workspace: display name, ID and connection type, all set by the
 * constructor.
 */
namespace Melnotro.CollaborationPanel.Common
{
    public class WorkspaceConnectionInfo
    {
        public WorkspaceConnectionInfo(string name, string id, WorkspaceConnectionType type)
        {
            Name = name;
            Id = id;
            Type = type;
        }

        public string Name { get; }
        public string Id { get;}
        public WorkspaceConnectionType Type { get; }

    }
}
