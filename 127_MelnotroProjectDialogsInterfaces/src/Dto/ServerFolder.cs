/*
 * Server folder node with a parent link, a child list, its type as both GUID and enum, and creator
 * and modifier names; Subfolders lets a whole tree hang from one root.
 */
using Melnotro.ProjectDialogs.Interfaces.Enums;
using System.Collections.Generic;

namespace Melnotro.ProjectDialogs.Interfaces.Dto
{
	/// <summary>
	/// Represents server folder entity.
	/// </summary>
	public class ServerFolder : ServerEntity
	{
		public string ParentGuid { get; set; }
		public List<ServerFolder> Subfolders { get; set; }
		public string FolderTypeGuid { get; set; }
		public FolderType Type { get; set; }
		public string Description { get; set; }
		public string CreatedByName { get; set; }
		public string LastModifiedByName { get; set; }
	}
}
