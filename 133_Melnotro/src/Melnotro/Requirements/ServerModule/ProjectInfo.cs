/*
 * An immutable project identity passed around the requirements module. Two instances are equal
 * when their project ID and server ID match, regardless of the shared and offline flags.
 */
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Models;

namespace Melnotro.Requirements.ServerModule;

internal class ProjectInfo : IProjectInfo
{
	public ProjectID ID { get; }

	public VaultID ServerID { get; }

	public bool IsSharedWithMe { get; }

	public bool IsOffline { get; }

	public ProjectInfo(ProjectID projectID, VaultID serverID, bool isSharedWithMe, bool isOffline)
	{
		ID = projectID;
		ServerID = serverID;
		IsSharedWithMe = isSharedWithMe;
		IsOffline = isOffline;
	}

	public override bool Equals(object obj)
	{
		if (obj is IProjectInfo other && ID.Equals(other.ID))
		{
			return ServerID.Equals(other.ServerID);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Combines only the ID and ServerID hashes, so instances that are equal under Equals hash
		// alike.
		return (unchecked(-2025623393 * -1521134295) + ID.GetHashCode()) * -1521134295 + ServerID.GetHashCode();
	}
}
