/*
 * Contract for the Git operations the provider uses: creating, cloning and testing repositories;
 * per-file status; staging, commit, revert, remove, rename and restore; history and revision
 * lookups; pull, fetch, push, reset and checkout; and conflict handling. Many operations return a
 * GitOperationResult, which succeeds only when its ErrorCode is 0. Several take an optional
 * IVcsProject that defaults to null. FetchEvent publishes FetchEventArgs carrying a project and a
 * success flag.
 */
using System;
using System.Collections.Generic;
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Contracts.Models;
using DXP;
using RT_CommonInterfaces;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.Vcs.Git.Contracts.Interfaces
{
    public interface IGitService
    {
        /// <summary>
        /// Create and CreateSilently take identical arguments, so callers choose between them by
        /// name alone.
        /// </summary>
        GitOperationResult Create(RepositorySettings settings, UserIdentity userIdentity);
        GitOperationResult CreateSilently(RepositorySettings settings, UserIdentity userIdentity);
        GitOperationResult Clone(AuthSettings settings, string remotePath, string clonePath, IVcsProject vcsProject);
        /// <summary>
        /// NGitFileStatus is a flags enum, so the result may combine bits such as Modified |
        /// Staged; test it with masks or HasFlag, not equality.
        /// </summary>
        NGitFileStatus GetStatus(string filename, IVcsProject vcsProject);
        /// <summary>
        /// Besides returning the status of fileName, this takes a callback that receives a file
        /// name and status, an ILastRevisionsCache, and an updateCacheAsync flag.
        /// </summary>
        NGitFileStatus GetStatusWithPrefetch(string fileName, IVcsProject vcsProject, Action<string, NGitFileStatus> statusCallback, ILastRevisionsCache lastRevisionsСache, bool updateCacheAsync);
        /// <summary>
        /// Takes only a file name, with no IVcsProject, unlike GetStatus.
        /// </summary>
        NGitFileStatus GetLocalStatus(string filename);
        string GetLocationInRepository(string fullPath);
        GitOperationResult Stage(IVcsFileNames fileNames);
        /// <summary>
        /// vcsProject may be omitted here; CommitEx requires it and adds an explicit commit time
        /// and author.
        /// </summary>
        GitOperationResult Commit(string localDirectory, IVcsFileNames fileNames, string comment, UserIdentity userIdentity, IVcsProject vcsProject = null);
        GitOperationResult CommitEx(string localDirectory, IVcsFileNames fileNames, long commitTime, string author, string comment, UserIdentity userIdentity, IVcsProject vcsProject);
        /// <summary>
        /// revertedFileNames defaults to null, so callers that do not need that list may omit it;
        /// Restore follows the same pattern.
        /// </summary>
        GitOperationResult Revert(IVcsFileNames fileNames, IVcsFileNames revertedFileNames = null);
        GitOperationResult Remove(IVcsFileNames fileNames, bool localOnly);
        void GetFileList(string localFolderFullPath, IVcsFileNames fileNames);
        /// <summary>
        /// Returns a bool, so Fetch itself gives back no message or error code.
        /// </summary>
        bool Fetch(string path, IVcsProject vcsProject);
        IVcsRevisions GetLocalRevisions(string fileName);
        IVcsRevisions GetRevisions(string fileName, IVcsProject vcsProject);
        /// <summary>
        /// The useRemote flag also appears on GetLastRevisions and FindLastRenamingRevision;
        /// GetRevision has a similar useRemoteHistory flag.
        /// </summary>
        IVcsRevisionInfo GetLastRevision(string fileName, IVcsProject vcsProject, bool useRemote);
        IVcsRevisions GetLastRevisions(IVcsFileNames filenames, IVcsProject vcsProject, bool useRemote);
        IVcsRevisionInfo GetRevision(string fileName, string revision, IVcsProject vcsProject, bool useRemoteHistory);
        IVcsRevisionInfo GetBaseRevision(string fileName, IVcsProject vcsProject);
        GitOperationResult Pull(string path, UserIdentity userIdentity, IVcsProject vcsProject = null);
        GitOperationResult CheckoutRevision(string path, string revision, bool forceOverwriteLocalChanges);
        /// <summary>
        /// Extract the revision of a file into the specified file name
        /// </summary>
        /// <param name="fileName">existing repository absolute file name</param>
        /// <param name="vcsProject">project in which the file is stored</param>
        /// <param name="revision">revision to extract</param>
        /// <param name="revisionFileName">absolute path where to store the revision</param>
        GitOperationResult ExtractRevision(string fileName, IVcsProject vcsProject, string revision, string revisionFileName);
        /// <summary>
        /// GetTestConnectionResultNoUI takes the same auth and optional project, but no silentMode
        /// flag.
        /// </summary>
        GitOperationResult GetTestConnectionResult(AuthSettings auth, string repositoryAddress, bool silentMode, IVcsProject vcsProject = null);
        GitOperationResult ImportFiles(string remotePath, string projectFolder, ICollection<string> stageFiles);
        string GetAuthor(UserIdentity userIdentity = null);
        GitOperationResult Update(string projectFolder, UserIdentity userIdentity, IVcsProject vcsProject, bool refreshAfterUpdate);
        /// <summary>
        /// Unlike Pull, every Push argument is required, including AuthSettings and
        /// revisionToRevertToIfPushRejected.
        /// </summary>
        GitOperationResult Push(AuthSettings settings, string remotePath, string repositoryAddress, UserIdentity userIdentity, IVcsProject vcsProject, string revisionToRevertToIfPushRejected);
        /// <summary>
        /// The ahead and behind counts come back as plain ints, keyed by repository address.
        /// </summary>
        int GetAheadCountOfActiveBranch(string repositoryAddress);
        int GetBehindCountOfActiveBranch(string repositoryAddress);
        bool CheckRepository(string repositoryAddress);
        GitOperationResult Export(string path, string localDirectory);
        GitOperationResult CleanUp(IVcsFileNames folders);
        GitOperationResult Rename(string oldName, string newName);
        GitOperationResult GetTestConnectionResultNoUI(AuthSettings auth, string remotePath, IVcsProject vcsProject = null);
        string GetAddressByPath(string fullPath);
        string[] GetIgnoredFiles(string path);
        GitOperationResult UpdateAndResolveConflicts(IVcsFileNames fileNames, UserIdentity userIdentity, IVcsProject vcsProject);
        bool IsUnderVersionControlImpl(string directory);
        string GetOldPath(string repositoryFilePath);
        IEnumerable<string> GetOldPaths(IList<string> fileNames);
        void SwitchVcsProjects(IVcsProject sourceProject, IVcsProject targetProject, string targetRepositoryAddress, IStrings filesToMigrate);
        string GetWorkingCopyRoot(string path);
        void GetAllRepositoryFiles(IVcsFileNames fileNames, string repositoryPath);
        /// <summary>
        /// Returns https protocol instead of ssh for a given path
        /// </summary>
        string RemoteSwitchSSHToHttps(string path);

        /// <summary>
        /// Restores selected file names
        /// </summary>
        /// <param name="filenames">Repository files names to be restored</param>
        /// <param name="restoredFilenames">The resulting file names</param>
        GitOperationResult Restore(IVcsFileNames filenames, IVcsFileNames restoredFilenames = null);
        string GetCurrentRevision(string projectPath);
        string GetMergeBaseRevision(string projectPath);
        GitOperationResult Reset(string projectPath, string toRevision, bool hard);
        bool GetLocalRepoNeedsUpdate(string projectPath, IVcsProject vcsProject);
        /// <summary>
        /// Both out parameters must be assigned before any normal return, so callers get values
        /// even when the result is false.
        /// </summary>
        bool FindLastRenamingRevision(string currentFileName, IVcsProject vcsProject, bool useRemote, out IVcsRevisionInfo vcsRevisionInfo, out string oldFileName);

        /// <summary>
        /// SetIsMerged and GetIsMerged pair up by fullPath; only the setter takes a revision.
        /// </summary>
        bool SetIsMerged(string fullPath, string mergedRevision);

        bool GetIsMerged(string fullPath);

        /// <summary>
        /// These five conflict methods all take the project folder as their first argument.
        /// </summary>
        IVcsFileNames GetConflictFiles(string projectFolder);
        IVcsConflictDataList GetConflictsData(string projectFolder);
        IVcsFileNames GetRenamedFiles(string projectFolder);
        GitOperationResult ResolveConflicts(string projectFolder, IVcsFileNames fileNames, UserIdentity userIdentity, IVcsProject vcsProject);
        bool SaveTheirContentToFile(string projectFolder, string conflictFile, string savePath);

        /// <summary>
        /// Subscribers receive the sender and FetchEventArgs holding the project and IsSuccess.
        /// </summary>
        event FetchEventHandler FetchEvent;
    }
}
