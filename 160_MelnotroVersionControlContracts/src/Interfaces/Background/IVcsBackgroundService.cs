/*
 * Declares status, revision and cache operations that take a project and a file path, or a bare
 * path. GetStatus and BackgroundGetStatus share one signature, as do GetRevisions and
 * BackgroundGetRevisions, so only the name picks the variant. Cache invalidation works by file
 * name set, by directory tree or by single item, and only InvalidateItem returns data.
 */
using RT_VCSFileNames;
using RT_VcsInterfaces;
using System.Collections.Generic;
using Melnotro.VersionControl.Contracts.Models.Cache;

namespace Melnotro.VersionControl.Contracts.Interfaces.Background
{
    public interface IVcsBackgroundService
    {
        TVCSStatusSet GetStatus(IVcsProject vcsProject, string filePath);
        TVCSStatusSet BackgroundGetStatus(IVcsProject vcsProject, string filePath);
        string GetLocationInRepository(IVcsProject vcsProject, string filePath);
        IReadOnlyCollection<VcsProjectMetadata> GetCachedFilesInFolder(string folderPath, bool recursive);
        void Invalidate(IVcsProject vcsProject, IVcsFileNames fileNames);
        void InvalidateSilently(IVcsFileNames fileNames);
        void ClearCache(string path);
        void InvalidateDirectoryTree(string path, string projectGuid = "");

        IVcsRevisions GetRevisions(IVcsProject vcsProject, string filePath);
        IVcsRevisions BackgroundGetRevisions(IVcsProject vcsProject, string filePath);

        List<string> InvalidateItem(string path);

        TVCSStatusSet? GetCachedStatus(string filePath);
    }
}
