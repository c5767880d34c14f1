/*
 * Immutable name, id and connection type of a workspace, all set once through the constructor.
 */
namespace Melnotro.ProjectDialogs.Interfaces.Dto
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

		public string Id { get; }

		public WorkspaceConnectionType Type { get; }
	}
}
