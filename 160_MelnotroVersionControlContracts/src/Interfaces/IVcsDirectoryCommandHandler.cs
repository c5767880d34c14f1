/*
 * Declares refresh and cache clearing by folder path, plus cleanup of a project's document set.
 */
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsDirectoryCommandHandler
    {
        void RefreshDirectoryTree(string folderPath);
        void ClearCache(string folderPath);
        void CleanUp(IVcsProject project, IVcsFileNames documents);
    }
}
