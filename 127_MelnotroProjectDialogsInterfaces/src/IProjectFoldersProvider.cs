/*
 * Reads server folders by GUID asynchronously: subfolders, subfolders that hold projects, and a
 * folder's path. Two calls take a notIncludeAllChildObjectsInRequest flag that shapes the server
 * request.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.Interfaces.Dto;

namespace Melnotro.ProjectDialogs.Interfaces;

public interface IProjectFoldersProvider
{
    Task<List<ServerFolder>> GetSubfoldersAsync(string folderGuid, bool notIncludeAllChildObjectsInRequest);
    Task<List<ServerFolder>> GetSubfoldersWithProjectsAsync(string folderGuid);

    Task<string> GetFolderPathAsync(string folderGuid, bool notIncludeAllChildObjectsInRequest);
}
