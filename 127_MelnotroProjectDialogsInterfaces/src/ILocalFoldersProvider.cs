using System.Collections.Generic;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.Interfaces;

/// <summary>
/// Local file system browsing for folder pickers.
/// </summary>
public interface ILocalFoldersProvider
{
	/// <summary>
	/// Gets folder subfolders.
	/// </summary>
	IEnumerable<LocalFolder> GetSubfolders(string folderPath);

	/// <summary>
	/// Gets all available drives.
	/// </summary>
	IEnumerable<LocalFolder> GetFoldersFromRoot(string folderPath);
}
