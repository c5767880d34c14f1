using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.Interfaces;

/// <summary>
/// Server folder queries; the tree calls return the root with subfolders.
/// </summary>
public interface IFoldersProvider
{
	/// <summary>
	/// Gets absolute paths to wanted folders or projects.
	/// </summary>
	/// <param name="itemGuids"></param>
	/// <returns>Dictionary of items guid and its absolute paths on server like 'this:/Folder/CurrentFolder'.</returns>
	Task<Dictionary<string, string>> GetPathesAsync(IEnumerable<string> itemGuids);

	/// <summary>
	/// Gets absolute paths with guids to wanted folders or projects.
	/// </summary>
	Task<Dictionary<string, string>> GetGuidsAsync(IEnumerable<string> itemGuids);

	/// <summary>
	/// Gets all folder tree starting fro root.
	/// </summary>
	Task<ServerFolder> GetFoldersTreeAsync();

	/// <summary>
	/// Gets all folder tree starting fro root.
	/// </summary>
	Task<ServerFolder> GetFoldersTreeNotIncludeAllChildObjectsInRequestAsync();

	/// <summary>
	/// Gets folder subfolders.
	/// </summary>
	Task<List<ServerFolder>> GetSubfoldersAsync(string folderGuid);
}
