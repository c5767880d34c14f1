using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.Interfaces;

/// <summary>
/// Lists projects found in a local folder and reads one project file.
/// </summary>
public interface ILocalProjectsProvider
{
	 /// <summary>
	/// Gets all projects in provided folder.
	/// </summary>
	Task<IEnumerable<LocalProject>> GetProjectsInFolderAsync(string folderPath);

	/// <summary>
	/// Gets project info by file path.
	/// </summary>
	LocalProject GetProjectByPath(string filePath);
}
