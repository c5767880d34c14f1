/*
 * Implements IGitService as a thin layer over LibGitService, which does the Git work. Most methods
 * pass their arguments straight through. The rest add guards that return early on empty input,
 * save AuthSettings through ICredentialsService before clone, push or connection tests, report bad
 * repository locations to the user before creating, turn creation failures into result codes, and
 * refresh the VCS manager after a rename. Fetch notifications raised by LibGitService are
 * re-raised as this class's own FetchEvent, wired up once in the constructor.
 */
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Contracts.Models;
using Melnotro.Vcs.Git.Implementation.LibGit2;
using Melnotro.Vcs.Git.Properties;
using Melnotro.Vcs.Git.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DXP;
using ILastRevisionsCache = RT_VcsInterfaces.ILastRevisionsCache;
using Melnotro.Vcs.Common.Classes;
using System.IO;

namespace Melnotro.Vcs.Git.Implementation
{
    class NGitService : IGitService
    {
        /// <summary>
        /// Comment passed to LibGitService.CreateSilently when a repository is initialized.
        /// </summary>
        private const string InitComment = "Initialize";
        /// <summary>
        /// Appended to the folder name when Export is given an existing directory instead of a file
        /// path.
        /// </summary>
        private const string ZipExtension = ".zip";
        /// <summary>
        /// Name looked up both in a repository root and beside this assembly when collecting extra
        /// ignore rules.
        /// </summary>
        private const string GitIgnoreFileName = ".gitignore";

        private readonly IUIFactory uiFactory;
        private readonly IFileSystemService fileSystemService;
        private readonly ICredentialsService credentialsService;
        private readonly IGitVcsFileNamesFactory vcsFileNamesFactory;
        private readonly LibGitService libGitService;

        public NGitService(IUIFactory uiFactory, IFileSystemService fileSystemService, ICredentialsService credentialsService, IGitVcsFileNamesFactory vcsFileNamesFactory, LibGitService libGitService, IGitVcsFileNamesFactory vcsFileNamesFactory1)
        {
            this.uiFactory = uiFactory;
            this.fileSystemService = fileSystemService;
            this.credentialsService = credentialsService;
            this.libGitService = libGitService;
            this.vcsFileNamesFactory = vcsFileNamesFactory1;

            // Subscribed once here; OnFetch forwards each fetch notification to FetchEvent
            // subscribers.
            this.libGitService.FetchEvent += OnFetch;
        }
        public GitOperationResult Clone(AuthSettings settings, string remotePath, string clonePath, IVcsProject vcsProject)
        {
            // A null settings becomes a new AuthSettings, and its Method then decides whether
            // anything is saved and which method the clone is given.
            settings ??= new AuthSettings();

            // WipShare settings are not stored. Any other method's settings are saved under
            // remotePath before the clone starts.
            if (settings.Method != AuthMethod.WipShare)
            {
                credentialsService.SaveAuth(remotePath, settings);
            }

            return libGitService.Clone(remotePath, clonePath, settings.Method, vcsProject);
        }

        public GitOperationResult Create(RepositorySettings settings, UserIdentity userIdentity)
        {
            var repoPath = settings.RepositoryLocation;

            // A null, empty or whitespace-only location is shown to the user and returned as code
            // -24 without touching the disk.
            if (string.IsNullOrWhiteSpace(repoPath))
            {
                var str = Resources.Git_PleaseSpecifyALocationForTheNewRepository;
                uiFactory.ShowError(str);

                return new GitOperationResult(-24, str);
            }

            // An existing folder must be empty and writable, or the result is code -10. A folder
            // that does not exist yet passes straight to CreateSilently.
            if (fileSystemService.IsDirectoryExists(repoPath))
            {
                if (!fileSystemService.DirectoryEmpty(repoPath) || fileSystemService.FileIsReadOnly(repoPath))
                {
                    var str = string.Format(Resources.Git_FolderIsNotEmptyOrIsWriteProtected, repoPath);
                    uiFactory.ShowError(str);

                    return new GitOperationResult(-10, str);
                }
            }

            return CreateSilently(settings, userIdentity);
        }

        /// <summary>
        /// Does no validation and shows no UI. Any exception from LibGitService becomes code -15
        /// carrying the exception message instead of propagating.
        /// </summary>
        public GitOperationResult CreateSilently(RepositorySettings settings, UserIdentity userIdentity)
        {
            try
            {
                return libGitService.CreateSilently(settings, InitComment, userIdentity);
            }
            catch (Exception e)
            {
                return new GitOperationResult(-15, e.Message);
            }
        }

        public void GetFileList(string localFolderFullPath, IVcsFileNames fileNames)
        {
            libGitService.GetFilesList(localFolderFullPath, fileNames);
        }

        public NGitFileStatus GetStatus(string filename, IVcsProject vcsProject)
        {
            // Passes true as the final flag; GetLocalStatus is the variant that takes no project.
            return libGitService.GetStatus(filename, vcsProject, true);
        }

        public NGitFileStatus GetStatusWithPrefetch(string filename, IVcsProject vcsProject,
            Action<string, NGitFileStatus> statusCallback, ILastRevisionsCache lastRevisionsCache,
            bool updateCacheAsync)
        {
            return libGitService.GetStatusWithPrefetch(filename, vcsProject, statusCallback, lastRevisionsCache, updateCacheAsync);
        }

        public NGitFileStatus GetLocalStatus(string filename)
        {
            return libGitService.GetLocalStatus(filename);
        }

        public string GetOldPath(string path)
        {
            return libGitService.GetOldPath(path);
        }

        public IEnumerable<string> GetOldPaths(IList<string> fileNames)
        {
            return libGitService.GetOldPaths(fileNames);
        }

        public string GetLocationInRepository(string fullPath)
        {
            return libGitService.GetLocationInRepository(fullPath);
        }

        public bool Fetch(string path, IVcsProject vcsProject)
        {
            return libGitService.Fetch(path, vcsProject);
        }

        /// <summary>
        /// Same call as GetRevisions, but with no project and false as the final flag.
        /// </summary>
        public IVcsRevisions GetLocalRevisions(string fileName)
        {
            return libGitService.GetRevisions(fileName, null, false);
        }

        public IVcsRevisions GetRevisions(string fileName, IVcsProject vcsProject)
        {
            return libGitService.GetRevisions(fileName, vcsProject, true);
        }

        public IVcsRevisionInfo GetLastRevision(string fileName, IVcsProject vcsProject, bool useRemote)
        {
            return libGitService.GetLastRevision(fileName, vcsProject, useRemote);
        }

        public IVcsRevisions GetLastRevisions(IVcsFileNames filenames, IVcsProject vcsProject, bool useRemote)
        {
            return libGitService.GetLastRevisions(filenames, vcsProject, useRemote);
        }

        public IVcsRevisionInfo GetRevision(string fileName, string revision, IVcsProject vcsProject, bool useRemote)
        {
            return libGitService.GetRevision(fileName, revision, vcsProject, useRemote);
        }

        public IVcsRevisionInfo GetBaseRevision(string fileName, IVcsProject vcsProject)
        {
            return libGitService.GetBaseRevision(fileName, vcsProject);
        }

        public GitOperationResult Stage(IVcsFileNames fileNames)
        {
            return libGitService.Stage(fileNames);
        }

        public GitOperationResult Unstage(IVcsFileNames fileNames)
        {
            return libGitService.Unstage(fileNames);
        }
        
        public GitOperationResult Commit(string localDirectory, IVcsFileNames fileNames, string comment, UserIdentity userIdentity, IVcsProject vcsProject)
        {
            // A null comment is sent as an empty string. CommitEx does the same and also passes an
            // explicit commit time and author.
            return libGitService.Commit(localDirectory, fileNames, comment ?? string.Empty, userIdentity, vcsProject);
        }

        public GitOperationResult CommitEx(string localDirectory, IVcsFileNames fileNames, long commitTime, string author, string comment, UserIdentity userIdentity, IVcsProject vcsProject)
        {
			return libGitService.CommitEx(localDirectory, fileNames, commitTime, author, comment ?? string.Empty, userIdentity, vcsProject);
		}

        public GitOperationResult Revert(IVcsFileNames fileNames, IVcsFileNames revertedFileNames = null)
        {
            return libGitService.Revert(fileNames, revertedFileNames);
        }

        public GitOperationResult Remove(IVcsFileNames fileNames, bool removeFromWorkingDirectory)
        {
            return libGitService.Remove(fileNames, removeFromWorkingDirectory);
        }

        public GitOperationResult Pull(string path, UserIdentity userIdentity, IVcsProject vcsProject)
        {
            // A null or empty path counts as nothing to pull and succeeds without calling
            // LibGitService.
            if (string.IsNullOrEmpty(path))
            {
                return GitOperationResult.Success;
            }
            // Both trailing flags are true here and in UpdateAndResolveConflicts. Update passes
            // false and its own refresh choice instead.
            return libGitService.Pull(path, userIdentity, vcsProject, true, true);
        }

        public GitOperationResult CheckoutRevision(string path, string revision, bool forceOverwriteLocalChanges)
        {
            return libGitService.CheckoutRevision(path, revision, forceOverwriteLocalChanges);
        }

        public GitOperationResult ExtractRevision(string fileName, IVcsProject vcsProject, string revision, string revisionFileName)
        {
            return libGitService.ExtractRevision(fileName, vcsProject, revision, revisionFileName);
        }

        public GitOperationResult GetTestConnectionResult(AuthSettings auth, string repositoryAddress, bool silentMode, IVcsProject vcsProject = null)
        {
            // Unlike Clone and Push, any non-null settings are saved, WipShare included. With
            // null, the test relies on whatever is already stored for the address.
            if (auth != null)
            {
                credentialsService.SaveAuth(repositoryAddress, auth);
            }

            // silentMode goes to the retrying test. GetTestConnectionResultNoUI below calls
            // TestConnection, which takes no silentMode.
            return libGitService.TestConnectionWithRetry(repositoryAddress, silentMode, vcsProject);
        }

        public GitOperationResult GetTestConnectionResultNoUI(AuthSettings auth, string repositoryAddress, IVcsProject vcsProject = null)
        {
            if (auth != null)
            {
                credentialsService.SaveAuth(repositoryAddress, auth);
            }

            return libGitService.TestConnection(repositoryAddress, vcsProject);
        }

        public string GetAddressByPath(string fullPath)
        {
            // Null or empty paths return null without reaching LibGitService.
            if (string.IsNullOrEmpty(fullPath)) return null;
            return libGitService.GetAddressByPath(fullPath);
        }

        /// <summary>
        /// Lazily yields the rules of one ignore file, skipping blank lines and lines whose first
        /// non-space character is #. Kept rules are returned untrimmed, and a missing file yields
        /// nothing.
        /// </summary>
        private IEnumerable<string> GetIgnoreRulesFromFile(string gitIgnoreFilePath)
        {
            if (!File.Exists(gitIgnoreFilePath))
                yield break;

            var lines = File.ReadAllLines(gitIgnoreFilePath);

            foreach (var rule in lines)
            {
                if (string.IsNullOrWhiteSpace(rule) ||
                    rule.TrimStart().StartsWith("#"))
                    continue;

                yield return rule;
            }
        }

        /// <summary>
        /// Yields rules from the .gitignore beside this assembly that the repository's own
        /// .gitignore lacks. It yields nothing unless both files exist.
        /// </summary>
        private IEnumerable<string> GetAdditionalIgnoreRules(string repoPath)
        {
            string repoIgnore = Path.Combine(repoPath, GitIgnoreFileName);
            if (!File.Exists(repoIgnore))
                yield break;

            string addInIgnore = Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), GitIgnoreFileName);
            if (!File.Exists(addInIgnore))
                yield break;

            // Comparison is exact string equality, so "bin/" and "bin/ " count as different rules.
            // Duplicates within the assembly's file collapse in the set, so each missing rule is
            // yielded once.
            var repoIgnoreRules = GetIgnoreRulesFromFile(repoIgnore).ToHashSet();
            var addInIgnoreRules = GetIgnoreRulesFromFile(addInIgnore).ToHashSet();

            foreach (var rule in addInIgnoreRules)
            {
                if (!repoIgnoreRules.Contains(rule))
                    yield return rule;
            }
        }

        public string[] GetIgnoredFiles(string path)
        {
            // These two patterns are handed to LibGitService along with the path on every call.
            var additionalIgnoredFiles = new[] {
                "*.metadata",
                "*.*_loc"
            };

            return libGitService.GetIgnoredFiles(path, additionalIgnoredFiles);
        }

        public GitOperationResult UpdateAndResolveConflicts(IVcsFileNames fileNames, UserIdentity userIdentity, IVcsProject vcsProject)
        {
            // A null or empty list succeeds without pulling.
            if (fileNames == null || fileNames.GetCount() == 0)
            {
                return GitOperationResult.Success;
            }

            // Only the first file name is used, as the path to pull. With three names, items 1 and
            // 2 play no part.
            return libGitService.Pull(fileNames.GetItems(0), userIdentity, vcsProject, true, true);
        }

        public IVcsFileNames GetConflictFiles(string projectFolder)
        {
            return libGitService.GetConflictFiles(projectFolder);
        }

        public IVcsConflictDataList GetConflictsData(string projectFolder)
        {
            return libGitService.GetConflictsData(projectFolder);
        }

        public IVcsFileNames GetRenamedFiles(string projectFolder)
        {
            return libGitService.GetRenamedFiles(projectFolder);
        }

        public bool SaveTheirContentToFile(string projectFolder, string conflictFile, string savePath)
        {
            return libGitService.SaveTheirContentToFile(projectFolder, conflictFile, savePath);
        }

        public GitOperationResult ResolveConflicts(string projectFolder, IVcsFileNames fileNames, UserIdentity userIdentity, IVcsProject vcsProject)
        {
            // A null or empty list succeeds without calling LibGitService.
            if (fileNames == null || fileNames.GetCount() == 0)
            {
                return GitOperationResult.Success;
            }

            return libGitService.ResolveConflicts(projectFolder, fileNames, userIdentity, vcsProject);
        }

        public GitOperationResult Update(string projectFolder, UserIdentity userIdentity, IVcsProject vcsProject, bool refreshAfterUpdate)
        {
            return libGitService.Pull(projectFolder, userIdentity, vcsProject, false, refreshAfterUpdate);
        }

        public GitOperationResult Push(AuthSettings settings, string remotePath, string repositoryAddress, UserIdentity userIdentity, IVcsProject vcsProject, string revisionToRevertToIfPushRejected)
        {
            // Null or WipShare settings leave stored credentials untouched. Other settings are
            // saved under remotePath, while the push itself is given repositoryAddress.
            if (settings != null && settings.Method != AuthMethod.WipShare)
            {
                credentialsService.SaveAuth(remotePath, settings);
            }

            return libGitService.Push(repositoryAddress, userIdentity, vcsProject, revisionToRevertToIfPushRejected);
        }

        public int GetAheadCountOfActiveBranch(string repositoryAddress)
        {
            // An empty address reports 0 commits ahead without asking LibGitService.
            if (string.IsNullOrEmpty(repositoryAddress))
                return 0;

            return libGitService.GetAheadCountOfActiveBranch(repositoryAddress);
        }

        public int GetBehindCountOfActiveBranch(string repositoryAddress)
        {
            return libGitService.GetBehindCountOfActiveBranch(repositoryAddress);
        }

        public GitOperationResult ImportFiles(string remotePath, string projectFolder, ICollection<string> stageFiles)
        {
            // An empty collection means nothing to stage, so this succeeds without importing.
            if (!stageFiles.Any())
            {
                return GitOperationResult.Success;
            }

            return libGitService.ImportFiles(remotePath, projectFolder, stageFiles);
        }

        public string GetAuthor(UserIdentity userIdentity)
        {
            // Yields null when no signature is built; only the signature's Name is used.
            return libGitService.GetSignature(userIdentity, null)?.Name;
        }

        public bool CheckRepository(string repositoryAddress)
        {
            return libGitService.CheckRepository(repositoryAddress);
        }

        public GitOperationResult Export(string path, string localDirectory)
        {
            // When path names an existing directory, the export file goes inside it, named after
            // the working folder. For example, path C:\out and localDirectory C:\repos\board\ trim
            // to board and give C:\out\board.zip. A null localDirectory gives a file named just
            // .zip.
            if (fileSystemService.IsDirectoryExists(path))
            {
                path = Path.Combine(path, Path.GetFileName(localDirectory?.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)) + ZipExtension);
            }

            return libGitService.Export(path, localDirectory);
        }

        public GitOperationResult CleanUp(IVcsFileNames folders)
        {
            return libGitService.CleanUp(folders);
        }

        public GitOperationResult Rename(string oldName, string newName)
        {
            var result = libGitService.Rename(oldName, newName);

            // Only a successful rename refreshes the VCS manager, and only if EDP.RtVcsUtils
            // supplies one. Both the old and the new name are passed to the refresh.
            if (result.IsSuccess)
            {
                IVcsManager vcsManager = null;
                if (EDP.RtVcsUtils.GetVCSManager(ref vcsManager))
                {
                    vcsManager.Refresh(vcsFileNamesFactory.CreateFromFileNames(new[] { oldName, newName }));
                }
            }

            return result;
        }

        public bool IsUnderVersionControlImpl(string directory)
        {
            return libGitService.IsUnderVersionControlImpl(directory);
        }

        public void SwitchVcsProjects(IVcsProject sourceProject, IVcsProject targetProject, string targetRepositoryAddress, IStrings filesToMigrate)
        {
            libGitService.SwitchVcsProjects(sourceProject, targetProject, targetRepositoryAddress, filesToMigrate);
        }

        public string GetWorkingCopyRoot(string path)
        {
            return libGitService.GetWorkingCopyRoot(path);
        }

        public void GetAllRepositoryFiles(IVcsFileNames fileNames, string repositoryPath)
        {
            libGitService.GetAllRepositoryFiles(fileNames, repositoryPath);
        }
        public string RemoteSwitchSSHToHttps(string path)
        {
            return libGitService.RemoteSwitchSSHToHttps(path);
        }

        public GitOperationResult Restore(IVcsFileNames filenames, IVcsFileNames restoredFilenames)
        {
            return libGitService.Restore(filenames, restoredFilenames);
        }

        public string GetCurrentRevision(string projectPath)
        {
            return libGitService.GetCurrentRevision(projectPath);
        }
        public string GetMergeBaseRevision(string projectPath)
        {
            return libGitService.GetMergeBaseRevision(projectPath);
        }

        public GitOperationResult Reset(string projectPath, string toRevision, bool hard)
        {
            return libGitService.Reset(projectPath, toRevision, hard);
        }

        public bool SetIsMerged(string fullPath, string mergedRevision)
        {
            return libGitService.SetIsMerged(fullPath, mergedRevision);
        }

        public bool GetIsMerged(string fullPath)
        {
            return libGitService.GetIsMerged(fullPath);
        }
        public bool GetLocalRepoNeedsUpdate(string projectPath, IVcsProject vcsProject)
        {
            return libGitService.GetLocalRepoNeedsUpdate(projectPath, vcsProject);
        }

        public bool FindLastRenamingRevision(string currentFileName, IVcsProject vcsProject, bool useRemote, out IVcsRevisionInfo vcsRevisionInfo, out string oldFileName)
        {
            return libGitService.GetLastRenamingRevision(currentFileName, vcsProject, useRemote, out vcsRevisionInfo, out oldFileName);
        }

        /// <summary>
        /// Raised from OnFetch with LibGitService's original sender and arguments. Nothing is
        /// raised when no handler is attached.
        /// </summary>
        public event FetchEventHandler FetchEvent;
        private void OnFetch(object sender, FetchEventArgs args)
        {
            FetchEvent?.Invoke(sender, args);
        }        
    }
}
