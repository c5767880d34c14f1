/*
 * Declares file listing and file operations that yield FileModel objects. GetOutdatedFiles,
 * GetChangedFiles and GetFiles share one parameter list (folder, hide-not-in-project flag, project
 * path, git-ignored names, duplicate-removal flag), while GetDeletedFiles needs only the project.
 */
using RT_VCSFileNames;
using RT_VcsInterfaces;
using System.Collections.Generic;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsFileService
    {
        ICollection<FileModel> GetOutdatedFiles(string folderPath, bool hideProjectFilesNotInProject, string projectPath, IVcsFileNames gitIgnoredFileNames, bool isNeedRemoveProjectFileDuplicates);
        ICollection<FileModel> GetChangedFiles(string folderPath, bool hideProjectFilesNotInProject, string projectPath, IVcsFileNames gitIgnoredFileNames, bool isNeedRemoveProjectFileDuplicates);
        ICollection<FileModel> GetDeletedFiles(IVcsProject vcsProject);
        ICollection<FileModel> GetFiles(string folderPath, bool hideProjectFilesNotInProject, string projectPath, IVcsFileNames gitIgnoredFileNames, bool isNeedRemoveProjectFileDuplicates);

        FileModel CreateFileModel(string fileName, string projectPath);

        /// <summary>
        /// RenameFile takes the new value first and the old value second, the reverse of
        /// IVcsFolderService.RenameFolder, so check the argument order at each call.
        /// </summary>
        void RenameFile(string newValue, string oldValue);
        void OpenObject(FileModel fileModel);
        IVcsFileNames DeleteFiles(IVcsFileNames fileNames);
        bool ValidateProjectRepository(IVcsProject vcsProject, string projectPath, bool saveToServer);

    }
}
