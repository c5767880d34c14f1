/*
 * Adapts a Git working copy to the host's version-control project contract. Nearly every operation
 * is passed to the injected IGitService together with this object, so the service can call back
 * into the project, its cache and its conflict resolver. The local folder comes from
 * SetLocalProjImpl, and the remote address from LoadFromFileImpl or SetAuxProjImpl; most calls use
 * these fields, so they must be set first. Push, update and connection tests first go through an
 * SSH guard that can offer to switch the remote to HTTPS. Calls that rewrite files release the
 * open project's document file handles and take them back in a finally block. A per-file
 * last-revisions cache is kept up to date through an update counter and a wait handle, and fetch
 * outcomes arrive through the service's FetchEvent.
 */
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Common.Classes;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.ComponentModel;
using DXP;
using EDP;
using System.Collections.Generic;
using Melnotro.Vcs.Git.Contracts.Models;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Properties;
using System.IO;
using System.Collections.Concurrent;
using System.Threading;
using Melnotro.Vcs.Git.Services;
using Melnotro.Vcs.Git.Extensions;
using Melnotro.Vcs.Git.Implementation.LibGit2;

namespace Melnotro.Vcs.Git
{
    /// <summary>
    /// AutoDispatch exposes this class to late-bound COM callers, and the DispId attributes fix
    /// each public member's dispatch number. Changing a DispId therefore breaks callers that bound
    /// to the old number.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class GitVcsProject : AbstractVcsProject, IGitVcsProject, IVcsProject, IVcsShareProject, ILastRevisionsCache, IVcsConflictResolver
    {
        private readonly IGitPreferences gitPreferences;
        private readonly IGitService gitService;
        private readonly IFileSystemService fileSystemService;
        private readonly IGitVcsFileNamesFactory vcsFileNamesFactory;
        private readonly IUIFactory uiFactory;
        private readonly ICredentialsService credentialsService;
        private readonly UserIdentityService userIdentityService;        

        private string projectName;
        private IDXPProject dxpProject;
        private string projectFolder;
        /// <summary>
        /// Starts true and this class never assigns it again, so GetConnectedImpl reports connected
        /// in every case.
        /// </summary>
        private bool connected = true;

        /// <summary>
        /// Remote URL. When it is empty, SupportsCommandImpl disables push, DesignVault looks the
        /// address up from the local folder instead, and GuardAgainstSSH lets the call through.
        /// </summary>
        private string remoteAddress;
        private string workingCopyPath;
        /// <summary>
        /// Path of the project inside the repository. GetAuxProjImpl appends it to the remote
        /// address, and treats empty or a lone backslash as the repository root.
        /// </summary>
        private string relativePathInRepository;
        /// <summary>
        /// Only stored and returned by SetNeedsUpdate and GetNeedsUpdate. The cache-refresh logic
        /// below decides from the entry count and the update counter instead.
        /// </summary>
        private bool lastRevisionsСacheNeedsUpdate = true;
        /// <summary>
        /// Keyed by file path, ignoring case, so "C:\P\a.SchDoc" and "c:\p\A.schdoc" share one
        /// entry. ConcurrentDictionary allows adds and lookups from different threads without extra
        /// locking.
        /// </summary>
        private readonly ConcurrentDictionary<string, ILastRevisionsInfo> lastRevisionsСache = new ConcurrentDictionary<string, ILastRevisionsInfo>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Listeners keyed by an id the caller chooses. Passing a null callback to SetCallback
        /// removes the id.
        /// </summary>
        private readonly Dictionary<int, ILastRevisionsCacheCallback> callbacks = new Dictionary<int, ILastRevisionsCacheCallback>();
        /// <summary>
        /// Nesting depth of UpdateStarted/UpdateFinished pairs. Any value above zero means the
        /// cache is being updated.
        /// </summary>
        private int lastRevisionsUpdateCount = 0;
        /// <summary>
        /// Reset when the first overlapping update starts and set when the last one finishes.
        /// Manual reset releases every reader waiting in UpdateLastRevisionsCacheIfNeeded at once.
        /// </summary>
        private readonly EventWaitHandle lastRevisionsUpdateWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
        private IVCSResolveConflictCallback conflictResolver;
        private string shareProjectGuid;
        private string shareServerGuid;
        /// <summary>
        /// Written only by OnFetch, from the outcome of the latest fetch event for this project.
        /// </summary>
        private bool isFetchUnsuccess;
        /// <summary>
        /// A file counts as modified if its Git status has any of these three flags. IsFileModified
        /// tests against this mask.
        /// </summary>
        private const NGitFileStatus ModifiedStatuses = NGitFileStatus.Modified | NGitFileStatus.Conflict | NGitFileStatus.New;
        /// <summary>
        /// Host command names and XML parameter names used by ExecuteCommitProjectCommand and
        /// ExecuteSaveManagedProjectCommand.
        /// </summary>
        private const string CommandSaveManagedObject = "WorkspaceManager:SaveManagedObject";
        private const string CommandVersionControl = "VersionControl:VersionControl";
        private const string ParamNameAction = "Action";
        private const string ParamNameCheckUntracked = "CheckUntracked";
        private const string ParamNameDocumentPath = "DocumentPath";
        private const string ParamNameObjectKind = "ObjectKind";
        private const string ParamNameProjectFullPath = "ProjectFullPath";
        private const string ParamNamePushAvailable = "PushAvailable";
        private const string ParamValueProject = "Project";
        private const string ParamValueCommitProject = "CommitProject";



        /// <summary>
        /// Stores the services and subscribes OnFetch to the Git service's FetchEvent. OnFetch
        /// compares args.VcsProject with this, so fetch events raised for other project objects
        /// leave this one unchanged.
        /// </summary>
        public GitVcsProject(IGitPreferences gitPreferences, IGitService gitService, IFileSystemService fileSystemService, 
            IGitVcsFileNamesFactory vcsFileNamesFactory, IUIFactory uiFactory, ICredentialsService credentialsService, 
            UserIdentityService userIdentityService)
        {
            this.gitPreferences = gitPreferences;
            this.gitService = gitService;
            this.fileSystemService = fileSystemService;

            this.vcsFileNamesFactory = vcsFileNamesFactory;
            this.uiFactory = uiFactory;
            this.credentialsService = credentialsService;
            this.userIdentityService = userIdentityService;
            this.gitService.FetchEvent += OnFetch;
        }


        #region  IGitVcsProject

        /// <summary>
        /// Counts commits of the active branch in the local project folder, as computed by the
        /// service.
        /// </summary>
        [DispId(4790)]
        public int GetAheadCount()
        {
            return this.gitService.GetAheadCountOfActiveBranch(this.GetLocalProjImpl());
        }

        [DispId(4791)]
        public int GetBehindCount()
        {
            return this.gitService.GetBehindCountOfActiveBranch(this.GetLocalProjImpl());
        }

        [DispId(6554)]
        public string GetCurrentRevision()
        {
            return this.gitService.GetCurrentRevision(this.projectFolder);
        }

        [DispId(6552)]
        public string GetMergeBaseRevision()
        {
            return this.gitService.GetMergeBaseRevision(this.projectFolder);
        }

        /// <summary>
        /// The hard flag goes straight to the service; only the result's error code reaches the
        /// caller.
        /// </summary>
        [DispId(6551)]
        public int Reset(string toRevision, bool argHard)
        {
            var result = gitService.Reset(projectFolder, toRevision, argHard);
            return result.ErrorCode;
        }

        [DispId(4792)]
        public int Push()
        {
            return this.PushImpl();
        }

        /// <summary>
        /// Same as Push, but gives the service a revision to revert to if the push is rejected.
        /// </summary>
        [DispId(6553)]
        public int Push2(string argRevisionToRevertIfRejected)
        {
            return this.PushImpl(argRevisionToRevertIfRejected);
        }

        /// <summary>
        /// Order of steps: run the SSH guard, pick credentials, release document handles, push,
        /// then reacquire the handles in finally so they come back even if the service throws.
        /// Returns the service's error code, or Not_Supported when the guard refuses.
        /// </summary>
        protected override int PushImpl(string revisionToRevertIfRejected = null)
        {
            // The guard returns false when the user cancels or the switch to HTTPS fails; the push
            // is then dropped with a Not_Supported code.
            if (!GuardAgainstSSH(TVcsCommand.vcsPush))
            {
                var sshErr = new GitOperationResult(GitOperationResult.StatusCode.Not_Supported, "SSH is not supported");
                return sshErr.ErrorCode;
            }

            AuthSettings authForPush = null;
            // The design vault is consulted only when no credentials are stored for the remote. In
            // every other case authForPush stays null.
            if (this.credentialsService.GetAuth(this.remoteAddress) == null)
            {
                // Vaults created from GitHub are skipped here. For others, Status() is called
                // before Auth is read, and its return message is ignored.
                if ((this.DesignVault() is IGitDesignVault gitDesignVault) && gitDesignVault.GetCreateKindKind() != TCreateKind.eCreate_FromGitHub)
                {
                    gitDesignVault.Status();
                    authForPush = gitDesignVault.Auth;
                }
            }

            this.ReleaseDocumentFileHandles();
            try
            {
                var userIdentityForPush = this.GetUserIdentity();
                var operationResult = this.gitService.Push(authForPush, this.remoteAddress, this.GetLocalProjImpl(), userIdentityForPush, this, revisionToRevertIfRejected);
                return operationResult.ErrorCode;
            }
            finally
            {
                this.AcquireDocumentFileHandles();
            }
        }

        [DispId(6566)]
        public bool GetLocalRepoNeedsUpdate()
        {
            return this.gitService.GetLocalRepoNeedsUpdate(this.projectFolder, this);
        }

        [DispId(6768)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool FindLastRenamingRevision(string argCurrentFileName, bool argUseRemoteHistory, out IVcsRevisionInfo argVcsRevisionInfo, out string argOldFileName)
        {
            return this.gitService.FindLastRenamingRevision(argCurrentFileName, this, argUseRemoteHistory, out argVcsRevisionInfo,
                out argOldFileName);
        }

        private bool GuardAgainstSSH(TVcsCommand command)
        {
            if (string.IsNullOrEmpty(this.remoteAddress) || !this.remoteAddress.StartsWith("git@", StringComparison.OrdinalIgnoreCase))
                return true;

            string title, instruction, analyticsBase;
            switch (command)
            {
                // Connection tests and updates share the refresh wording and analytics key.
                case TVcsCommand.vcsTestConnection:
                case TVcsCommand.vcsUpdate:
                    title = Resources.VCS_SSHToHttpsTitleRefresh;
                    instruction = Resources.VCS_SSHToHttpsInstructionRefresh;
                    analyticsBase = "VCS.Refresh.Failed.SSH.PromoteHttps";
                    break;
                case TVcsCommand.vcsPush:
                    title = Resources.VCS_SSHToHttpsTitlePush;
                    instruction = Resources.VCS_SSHToHttpsInstructionPush;
                    analyticsBase = "VCS.Push.Failed.SSH.PromoteHttps";
                    break;
                default:
                    title = Resources.VCS_SSHToHttpsTitleDefault;
                    instruction = Resources.VCS_SSHToHttpsInstructionDefault;
                    // The enum name is placed in the key, so vcsCommit gives
                    // "VCS.vcsCommit.Failed.SSH.PromoteHttps".
                    analyticsBase = $"VCS.{command}.Failed.SSH.PromoteHttps";
                    break;
            }

            Melnotro.Dxp.Classes.Analytics.TrackServerScopeFeature(ParamValueProject, analyticsBase);

            var result = Utils.RunTaskDialog(title, instruction,
                new List<string>
                {
                    Resources.VCS_SSHToHttpsOption1,
                    Resources.VCS_SSHToHttpsOption2
                }, TaskDialogIcon.eInformation);
            // Only the second option means "use HTTPS". The first option, or closing the dialog,
            // counts as cancel.
            bool useHttps = result == TaskDialogResult.eResult2;

            Melnotro.Dxp.Classes.Analytics.TrackServerScopeFeature(ParamValueProject,
                analyticsBase + "." + (useHttps
                    ? "UseHTTPS"
                    : "Cancel"));

            // Short-circuit evaluation means the remote is rewritten only after the user has
            // chosen HTTPS.
            return useHttps && RemoteSwitchSSHToHttpsImpl();
        }

        [DispId(5493)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_GetIgnoredFiles()
        {
            var filenames = this.gitService.GetIgnoredFiles(this.GetLocalProjImpl());
            return this.vcsFileNamesFactory.CreateFromFileNames(filenames);
        }

        IVcsFileNames IGitVcsProject.GetIgnoredFiles() => Internal_GetIgnoredFiles() as IVcsFileNames;

        /// <summary>
        /// The share GUIDs below are only stored and returned; nothing checks their format.
        /// </summary>
        [DispId(5684)]
        public string GetSubjectGUID()
        {
            return shareProjectGuid;
        }

        [DispId(5685)]
        public void SetSubjectGUID(string argValue)
        {
            shareProjectGuid = argValue;
        }

        [DispId(5681)]
        public string GetServerGUID()
        {
            return shareServerGuid;
        }

        [DispId(5682)]
        public void SetServerGUID(string argValue)
        {
            shareServerGuid = argValue;
        }

        #endregion

        #region AbstractVcsProject

        /// <summary>
        /// Only stages the files. The comment and flags are not used, and the service's message
        /// text is returned rather than an error code.
        /// </summary>
        protected override string AddImpl(IVcsFileNames fileNames, string comment, TVcsAddFlags flags)
        {
            var result = this.gitService.Stage(fileNames);
            return result.Message;
        }

        protected override void BringToDateImpl(string localFolderFullPath)
        {
        }

        protected override bool CanGetLocationInRepositoryImpl()
        {
            return true;
        }

        /// <summary>
        /// Check-in is answered with the Not_Supported code cast to int, without touching the
        /// repository.
        /// </summary>
        protected override int CheckInImpl(IVcsFileNames fileNames, string comment)
        {
            return (int)GitOperationResult.StatusCode.Not_Supported;
        }

        protected override int CheckInKeepImpl(IVcsFileNames fileNames, string comment)
        {
            return (int)GitOperationResult.StatusCode.Not_Supported;
        }

        /// <summary>
        /// GitHub-created vaults of unknown repository type get anonymous auth. Any other vault is
        /// checked with Status(), and a non-empty status message aborts the checkout and is
        /// returned as is. The remote is then set to the vault's base address, the full clone
        /// address and target folder are built, and the service's clone message is returned.
        /// </summary>
        protected override string CheckoutProjectImpl(IVcsDesignVault designVault, string path, string localPath, string relPath, bool needLoadHistory = true)
        {
            var gitDesignVault = designVault as IGitDesignVault;


            if (designVault.GetCreateKindKind() == TCreateKind.eCreate_FromGitHub)
            {
                if (gitDesignVault.GetRepositoryType() == TRepositoryType.xvcsUnknowRepository)
                {
                    gitDesignVault.Auth = new AuthSettings()
                    {
                          Method = AuthMethod.auth_none
                    };
                }
            }
            else
            {
                var statusMessage = designVault.Status();
                if (!string.IsNullOrEmpty(statusMessage))
                {
                    return statusMessage;
                }
            }

            // The stored remote is the vault's base address, not the full address that
            // GetFullRepositoryAddress builds with the project path added.
            this.SetAuxProjImpl(gitDesignVault.RepositoryAddress);
            string fullRepositoryAddress = this.GetFullRepositoryAddress(designVault, path, localPath, out string clonePath);
            var operationResult = this.gitService.Clone(gitDesignVault.Auth, fullRepositoryAddress, clonePath, this);

            return operationResult.Message;
        }

        /// <summary>
        /// Clones the stored remote into the stored project folder with the credentials cached for
        /// that remote, so both fields must already be set.
        /// </summary>
        protected override string CheckoutProjectSilentlyImpl()
        {
            var result = this.gitService.Clone(this.credentialsService.GetAuth(remoteAddress), this.remoteAddress, this.projectFolder, this);

            return result.Message;
        }

        /// <summary>
        /// Builds the target vault's full address with an empty local path. The clonePath it
        /// returns is not used here.
        /// </summary>
        protected override void SwitchToImpl(IVcsProject targetVcsProject, string targetRepositoryPath, IStrings filesToMigrate)
        {
            var designVault = targetVcsProject.DesignVault();
            var fullAddress = this.GetFullRepositoryAddress(designVault, targetRepositoryPath, "", out string clonePath);

            this.gitService.SwitchVcsProjects(this, targetVcsProject, fullAddress, filesToMigrate);
        }
        

        protected override string GetWorkingCopyRootImpl()
        {
            var localProject = this.GetLocalProj();
            return this.gitService.GetWorkingCopyRoot(localProject);
        }
        
        protected override void GetAllRepositoryFilesImpl(IVcsFileNames fileNames)
        {
            var localProject = this.GetLocalProj();
            this.gitService.GetAllRepositoryFiles(fileNames, localProject);
        }

        /// <summary>
        /// The service rewrites the repository's remote and returns the new address, or empty on
        /// failure. Success needs the stored address to start with "https", ignoring case.
        /// </summary>
        protected override bool RemoteSwitchSSHToHttpsImpl()
        {
            var localProject = this.GetLocalProj();
            var newRemoteAddress = this.gitService.RemoteSwitchSSHToHttps(localProject);
            if (string.IsNullOrEmpty(newRemoteAddress))
                return false;

            this.SetAuxProjImpl(newRemoteAddress);
            return this.remoteAddress.StartsWith("https", StringComparison.OrdinalIgnoreCase);
        }

        protected override int CleanUpImpl(IVcsFileNames folders)
        {
            var result = this.gitService.CleanUp(folders);
            return result.ErrorCode;
        }

        /// <summary>
        /// Closing the project, and several other operations below (diff, command options, get,
        /// history, open, properties, run), return OK without doing anything.
        /// </summary>
        protected override int CloseProjectImpl()
        {
            return (int)GitOperationResult.StatusCode.OK;
        }

        protected override int CommitImpl(IVcsFileNames fileNames, string comment)
        {
            var userIdentity = this.GetUserIdentity();
            var result = this.gitService.Commit(this.projectFolder, fileNames, comment, userIdentity, this);
            return result.ErrorCode;
        }

        protected override int CommitExImpl(IVcsFileNames vcsFileNames, long argCommitTime, string argAuthor, string argComment)
        {
            var userIdentity = this.GetUserIdentity();
            var result = this.gitService.CommitEx(this.projectFolder, vcsFileNames, argCommitTime, argAuthor, argComment, userIdentity, this);
            return result.ErrorCode;
        }
        

        protected override int DiffImpl(string fileName)
        {
            return (int)GitOperationResult.StatusCode.OK;
        }

        protected override string GetAuxProjImpl()
        {
            if (string.IsNullOrWhiteSpace(this.relativePathInRepository) || string.Equals(this.relativePathInRepository, @"\", StringComparison.OrdinalIgnoreCase))
            {
                return this.remoteAddress + @"/";
            }
            return this.remoteAddress + "/" + this.relativePathInRepository;
        }

        protected override bool GetCanCacheImpl()
        {
            return true;
        }

        protected override int GetCommandOptionsImpl(TVcsCommand command)
        {
            return (int)GitOperationResult.StatusCode.OK;
        }

        protected override bool GetConnectedImpl()
        {
            return this.connected;
        }
        
        protected override int GetImpl(IVcsFileNames fileNames)
        {
            return (int)GitOperationResult.StatusCode.OK;
        }

        /// <summary>
        /// This is the folder SetLocalProjImpl normalized, without a trailing separator.
        /// </summary>
        protected override string GetLocalProjImpl()
        {
            return this.projectFolder;
        }

        /// <summary>
        /// Relative paths are resolved against the project folder first, so "a\b.txt" under "C:\W"
        /// is looked up as "C:\W\a\b.txt".
        /// </summary>
        protected override string GetLocationInRepositoryImpl(string fullPath)
        {
            if (!Path.IsPathRooted(fullPath))
                fullPath = Path.Combine(this.projectFolder, fullPath);
            
            return this.gitService.GetLocationInRepository(fullPath);
        }

        protected override IDXPProject GetProjectImpl()
        {
            return this.dxpProject;
        }

        protected override string GetProjectNameImpl()
        {
            return this.projectName;
        }

        protected override int GetProjPathImpl(IVcsDesignVault designVault)
        {
            return (int)GitOperationResult.StatusCode.Not_Supported;
        }

        protected override bool FetchImpl()
        {
            // Uses workingCopyPath, which both SetLocalProjImpl and LoadFromFileImpl assign.
            return this.gitService.Fetch(this.workingCopyPath, this);
        }

        protected override IVcsRevisions GetLocalRevisionsImpl(string fileName)
        {
            return this.gitService.GetLocalRevisions(fileName);
        }
        
        /// <summary>
        /// Runs the SSH guard first; if the user cancels, this returns false without contacting the
        /// server. Otherwise it tests with the credentials stored for the remote and returns only
        /// the success flag.
        /// </summary>
        protected override bool TestConnectionImpl(bool silentMode)
        {
            if (!GuardAgainstSSH(TVcsCommand.vcsTestConnection))
                return false;

            var authSettings = this.credentialsService.GetAuth(this.remoteAddress);
            var result = this.gitService.GetTestConnectionResult(authSettings, this.remoteAddress, silentMode, this);

            return result.IsSuccess;
        }

        #region LastRevisionsCache methods

        /// <summary>
        /// Takes object so COM can call it. Anything that is not ILastRevisionsInfo, null included,
        /// throws NullReferenceException with a message. An existing entry for the same path,
        /// compared ignoring case, is replaced by the new one.
        /// </summary>
        [DispId(6416)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AddOrUpdate(object argRevisionInfo)
        {
            var revInfo = argRevisionInfo as ILastRevisionsInfo;
            if (revInfo == null)
                throw new NullReferenceException($"{nameof(ILastRevisionsInfo)} interface not supported");

            this.lastRevisionsСache.AddOrUpdate(revInfo.GetFilePath(), revInfo, (fn, r) => revInfo);
        }

        /// <summary>
        /// Removes all entries but leaves the update counter and the needs-update flag alone.
        /// Because the count drops to zero, the next cache read refills the cache through a
        /// prefetch.
        /// </summary>
        [DispId(6417)]
        public void Clear()
        {
            this.lastRevisionsСache.Clear();
        }

        [DispId(6496)]
        public void SetNeedsUpdate(bool argValue)
        {
            this.lastRevisionsСacheNeedsUpdate = argValue;
        }

        [DispId(6497)]
        public bool GetNeedsUpdate()
        {
            return this.lastRevisionsСacheNeedsUpdate;
        }

        [DispId(6476)]
        public int GetCount()
        {
            return this.lastRevisionsСache.Count;
        }

        /// <summary>
        /// Returns null when the path has no entry. A null path makes ConcurrentDictionary throw
        /// ArgumentNullException.
        /// </summary>
        [DispId(6414)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object Internal_Find(string argFilePath)
        {            
            if (this.lastRevisionsСache.TryGetValue(argFilePath, out var info))
            {                
                return info;
            }
            return null;
        }

        /// <summary>
        /// Only the change from 0 to 1 resets the wait handle and notifies callbacks. Example with
        /// two overlapping updates: the starts take the counter to 1 (notify) and then 2 (silent);
        /// the finishes take it to 1 (silent) and then 0 (set handle and notify).
        /// </summary>
        [DispId(6422)]
        public void UpdateStarted()
        {
            if (Interlocked.Increment(ref lastRevisionsUpdateCount) == 1)
            {
                lastRevisionsUpdateWaitHandle.Reset();
                foreach (var cb in this.callbacks.Values)
                {
                    cb?.UpdateStartedCallback();
                }
            }
        }

        /// <summary>
        /// Mirrors UpdateStarted. A finish without a matching start takes the counter below zero;
        /// the next start then reaches 0 instead of 1, so it neither resets the handle nor
        /// notifies.
        /// </summary>
        [DispId(6426)]
        public void UpdateFinished()
        {   
            if (Interlocked.Decrement(ref lastRevisionsUpdateCount) == 0)
            {
                lastRevisionsUpdateWaitHandle.Set();
                foreach (var cb in this.callbacks.Values)
                {
                    cb?.UpdateFinishedCallback();
                }
            }
        }

        private bool IsLastRevisionsCacheUpdating()
        {
            return lastRevisionsUpdateCount > 0;
        }

        /// <summary>
        /// An empty cache counts as not ready even when no update is running, so reading it starts
        /// a prefetch.
        /// </summary>
        private bool IsLastRevisionsCacheReady()
        {
            return !this.IsLastRevisionsCacheUpdating() && this.lastRevisionsСache.Count > 0;
        }

        /// <summary>
        /// Passing null removes the id. An object that is not ILastRevisionsCacheCallback is stored
        /// as a null entry, which the notify loops skip through their null-conditional calls.
        /// </summary>
        [DispId(6423)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetCallback(int argCallbackId, object argCallback)
        {
            if (argCallback == null)
            {
                this.callbacks.Remove(argCallbackId);
                return;
            }
            this.callbacks[argCallbackId] = argCallback as ILastRevisionsCacheCallback;
        }
        /// <summary>
        /// The typed interface members forward to the COM-facing ones, so both paths share the same
        /// checks.
        /// </summary>
        void ILastRevisionsCache.AddOrUpdate(ILastRevisionsInfo argRevisionInfo) => AddOrUpdate(argRevisionInfo);
        ILastRevisionsInfo ILastRevisionsCache.Find(string argFilePath) => Internal_Find(argFilePath) as ILastRevisionsInfo;
        void ILastRevisionsCache.SetCallback(int argCallbackId, ILastRevisionsCacheCallback argCallback) => SetCallback(argCallbackId, argCallback);
        #endregion

        /// <summary>
        /// Falls back to asking the repository when the cache has no entry for the file, or when
        /// the entry's chosen revision is null.
        /// </summary>
        protected override IVcsRevisionInfo GetLastRevisionImpl(string fileName, bool useRemoteHistory)
        {
            var rev = GetLastRevisionFromCacheImpl(fileName, useRemoteHistory);
            return rev ?? this.gitService.GetLastRevision(fileName, this, useRemoteHistory);
        }

        /// <summary>
        /// Makes sure the cache is filled first, then returns the entry's remote or local revision
        /// depending on useRemoteHistory.
        /// </summary>
        protected override IVcsRevisionInfo GetLastRevisionFromCacheImpl(string fileName, bool useRemoteHistory)
        {
            UpdateLastRevisionsCacheIfNeeded();

            if (lastRevisionsСache.TryGetValue(fileName, out var info))
            {
                return useRemoteHistory ? 
                    info.GetRemoteRevision() : 
                    info.GetLocalRevision();
            }
            return null;
        }

        protected override IVcsRevisionInfo GetLastRevisionFromRepoImpl(string fileName, bool useRemoteHistory)
        {
            return this.gitService.GetLastRevision(fileName, this, useRemoteHistory);
        }

        /// <summary>
        /// Same cache path as above, but returns the entry's base revision.
        /// </summary>
        protected override IVcsRevisionInfo GetBaseRevisionFromCacheImpl(string fileName)
        {
            UpdateLastRevisionsCacheIfNeeded();

            if (lastRevisionsСache.TryGetValue(fileName, out var info))
            {
                return info.GetBaseRevision();
            }
            return null;
        }

        protected override IVcsRevisions GetLastRevisionsImpl(IVcsFileNames filenames, bool useRemoteHistory)
        {
            return this.gitService.GetLastRevisions(filenames, this, useRemoteHistory);
        }

        protected override int GetRevisionImpl(string fileName, string revision, string revisionFileName)
        {
            var result = this.gitService.ExtractRevision(fileName, this, revision, revisionFileName);
            return result.ErrorCode;
        }

        public override IVcsRevisions GetRevisions(string fileName, IVcsBackgroundThread thread)
        {
            var revisions = this.gitService.GetRevisions(fileName, this);
            return revisions;
        }

        protected override IVcsRevisionInfo GetRevisionFromRepoImpl(string fileName, string revision, bool useRemoteHistory)
        {
            return gitService.GetRevision(fileName: fileName, revision: revision, vcsProject: this, useRemoteHistory);
        }

        protected override IVcsRevisionInfo GetBaseRevisionFromRepoImpl(string fileName)
        {
            return this.gitService.GetBaseRevision(fileName, this);
        }

        /// <summary>
        /// Combines the revision of the last item in the local revisions list with the file's
        /// location in the repository, for example "abc123_sub/file.SchDoc". A file with no local
        /// revisions gets the bare location.
        /// </summary>
        protected override string GetFilenameUniqueIDForRepositoryImpl(string filename)
        {
            var fileInRepo = this.gitService.GetLocationInRepository(filename);
            var revisions = gitService.GetLocalRevisions(filename);
            if (revisions.GetCount() == 0)
                return fileInRepo;
            var sha = revisions.GetItems(revisions.GetCount() - 1).GetRevision();
            return sha + "_" + fileInRepo;
        }

        /// <summary>
        /// The service returns NGitFileStatus flags, which ToVcsStatusSet maps to the host's status
        /// set.
        /// </summary>
        public override TVCSStatusSet GetStatus(string fileName, IVcsBackgroundThread thread)
        {
            var s = gitService.GetStatus(fileName, this);
            return s.ToVcsStatusSet();
        }

        public override TVCSStatusSet GetLocalStatus(string fileName)
        {
            var s = gitService.GetLocalStatus(fileName);
            return s.ToVcsStatusSet();
        }

        protected override string GetOldPathImpl(string path)
        {
            return this.gitService.GetOldPath(path);
        }

        /// <summary>
        /// An empty input returns an empty list without calling the service. Otherwise the names
        /// are converted to strings for the service and the old paths are wrapped back up.
        /// </summary>
        protected override IVcsFileNames GetOldPathsImpl(IVcsFileNames fileNames)
        {
            if (fileNames.GetCount() == 0)
                return this.vcsFileNamesFactory.GetEmptyList();

            var filenames = this.vcsFileNamesFactory.ConvertToStringList(fileNames);
            var oldPaths = this.gitService.GetOldPaths(filenames);

            return this.vcsFileNamesFactory.CreateFromFileNames(oldPaths);
        }

        /// <summary>
        /// While prefetching, the service reports each path's status through the lambda, which
        /// forwards it to the background thread when one is given.
        /// </summary>
        public override TVCSStatusSet GetStatusWithPrefetch(string fileName, IVcsBackgroundThread thread)
        {
            var s = gitService.GetStatusWithPrefetch(fileName, this,
                (path, status) => thread?.ReportStatus(this, path, status.ToVcsStatusSet()), 
                this, true);
            return s.ToVcsStatusSet();
        }

        /// <summary>
        /// Returns at once if the cache is ready. If an update is running, waits up to 5000 ms for
        /// it to finish and checks again. If the cache is still not ready (timeout, an update that
        /// left it empty, or no update at all), it runs a synchronous prefetch for the whole
        /// project path with no per-file callback. A null project passes a null path.
        /// </summary>
        private void UpdateLastRevisionsCacheIfNeeded()
        {
            if (IsLastRevisionsCacheReady())
                return;

            if (IsLastRevisionsCacheUpdating())
            {
                lastRevisionsUpdateWaitHandle.WaitOne(5000);
            }

            if (IsLastRevisionsCacheReady())
                return;
            
            this.gitService.GetStatusWithPrefetch(dxpProject?.DM_ProjectFullPath(), this, null, this, false);
        }

        protected override bool GetUseCommitImpl()
        {
            return true;
        }

        protected override string GetUserNameImpl()
        {
            // The author name is derived from the same identity used for commits, push and update.
            var userIdentity = this.GetUserIdentity();
            return this.gitService.GetAuthor(userIdentity);
        }

        protected override int HistoryImpl(IVcsFileNames fileNames)
        {
            return (int)GitOperationResult.StatusCode.OK;
        }

        protected override void InitializeAndAddFilesImpl(TVCSAddFilesSettings settings)
        {
            
        }
        
        protected override void LinkLocalFolderImpl(string localFolderFullPath)
        {
        }

        protected override void ListImpl(string localFolderFullPath, IVcsFileNames fileNames)
        {
             // The service fills the caller's fileNames collection for the given folder.
             this.gitService.GetFileList(localFolderFullPath, fileNames);
        }

        /// <summary>
        /// fileName is the project file. Its folder becomes the working-copy path, and the remote
        /// address and in-repository path are looked up from that folder. projectFolder is not
        /// changed here, and an empty name changes nothing.
        /// </summary>
        protected override void LoadFromFileImpl(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                this.workingCopyPath = Path.GetDirectoryName(fileName);
                this.remoteAddress = this.gitService.GetAddressByPath(this.workingCopyPath);

                this.relativePathInRepository = this.gitService.GetLocationInRepository(this.workingCopyPath);
            }
        }
        
        protected override int LockImpl(IVcsFileNames fileNames, string comment)
        {
            // Locking and unlocking throw NotSupportedException instead of returning an error
            // code.
            throw new NotSupportedException();
        }

        protected override int OpenProjectImpl()
        {
            return (int)GitOperationResult.StatusCode.OK;
        }

        protected override int PropertiesImpl(string fileName)
        {
            return (int)GitOperationResult.StatusCode.OK;
        }

        protected override bool IsThreadSafeImpl()
        {
            return true;
        }

        public override TProviderType ProviderType()
        {
            return TProviderType.ptGit;
        }

        /// <summary>
        /// RemoveImpl and RemoveProjectImpl make the same call with localOnly false and return its
        /// error code. DeleteImpl further down passes localOnly true and returns the message text
        /// instead.
        /// </summary>
        protected override int RemoveImpl(IVcsFileNames fileNames, string comment)
        {
            var result = this.gitService.Remove(fileNames, localOnly: false);
            return result.ErrorCode;
        }

        protected override int RemoveProjectImpl(IVcsFileNames fileNames, string comment)
        {
            var result = this.gitService.Remove(fileNames, localOnly: false);
            return result.ErrorCode;
        }

        protected override int RenameImpl(string oldName, string newName)
        {
            var result = this.gitService.Rename(oldName, newName);
            return result.ErrorCode;
        }

        /// <summary>
        /// Conflict resolution can rewrite files the project has open, so document handles are
        /// released for the call and reacquired in finally.
        /// </summary>
        protected override int ResolveImpl(IVcsFileNames fileNames)
        {
            this.ReleaseDocumentFileHandles();

            try
            {
                var userIdentity = this.GetUserIdentity();
                var result = this.gitService.UpdateAndResolveConflicts(fileNames, userIdentity, this);
                return result.ErrorCode;
            }
            finally
            {
                this.AcquireDocumentFileHandles();
            }
        }

        protected override int RunVcsImpl(IVcsFileNames fileNames)
        {
            return (int)GitOperationResult.StatusCode.OK;
        }

        protected override void SaveToFileImpl(string fileName)
        {
        }

        /// <summary>
        /// Changes only the remote; the relative path inside the repository keeps its old value.
        /// </summary>
        protected override void SetAuxProjImpl(string value)
        {
            this.remoteAddress = value;
        }

        /// <summary>
        /// Drops trailing directory separators and replaces the name of an existing file with its
        /// folder. For example, "C:\W\" becomes "C:\W", "C:\W\proj.PrjPcb" becomes "C:\W", and a
        /// drive root "C:\" becomes "C:". A null value stays null, because File.Exists(null) is
        /// false. Both the project folder and the working-copy path receive the result.
        /// </summary>
        protected override void SetLocalProjImpl(string value)
        {
            if (!string.IsNullOrEmpty(value))
            {
                value = value.TrimEnd(Path.DirectorySeparatorChar);
            }

            if (File.Exists(value))
            {
                value = Path.GetDirectoryName(value);
            }
            
            this.projectFolder = value;
            this.workingCopyPath = value;
        }

        protected override void SetProjectImpl(IDXPProject project)
        {
            this.dxpProject = project;
        }

        protected override void SetProjectNameImpl(string value)
        {
            this.projectName = value;
        }

        protected override void SetUserNameImpl(string value)
        {
        }

        /// <summary>
        /// Commands outside this list are never supported; SupportsCommandImpl applies further
        /// option checks on top of it.
        /// </summary>
        static readonly TVcsCommand[] supportedCommands = new[]
        {
            TVcsCommand.vcsGetRevision,
            TVcsCommand.vcsGetLatestVersion,
            TVcsCommand.vcsCheckIn,
            TVcsCommand.vcsCheckOut,
            TVcsCommand.vcsRefresh,
            TVcsCommand.vcsRemoveItemFromTrunk,
            TVcsCommand.vcsRenameItem,
            TVcsCommand.vcsTestConnection,
            TVcsCommand.vcsUpdate,
            TVcsCommand.vcsCleanup,
            TVcsCommand.vcsCommit,
            TVcsCommand.vcsPush,
            TVcsCommand.vcsLast
        };

        /// <summary>
        /// After the list check, two internal host options can narrow support. If
        /// "VCS.AllowGitCommit" is off, commit and get-revision are offered only when no design
        /// vault is found. If "VCS.AllowRemoveCommand" is off, remove is refused. Push also needs a
        /// stored remote address.
        /// </summary>
        protected override bool SupportsCommandImpl(TVcsCommand command, string fileName)
        {
            if (!supportedCommands.Contains(command))
                return false;

            if (!GlobalVars.Client.GetInternalOptions().ReadBoolean("VCS.AllowGitCommit"))
            {
                if (command == TVcsCommand.vcsCommit || command == TVcsCommand.vcsGetRevision)
                {
                    return DesignVault() == null;
                }
            }

            if (!GlobalVars.Client.GetInternalOptions().ReadBoolean("VCS.AllowRemoveCommand"))
            {
                if (command == TVcsCommand.vcsRemoveItemFromTrunk)
                    return false;
            }

            if (string.IsNullOrEmpty(this.remoteAddress) && command == TVcsCommand.vcsPush)
            {
                return false;
            }

            return true;
        }

        protected override int UnlockImpl(IVcsFileNames fileNames)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses the stored remote, or the address found from the local folder when none is stored.
        /// Operator precedence reads the filter as (DM_IsSharedWithMe() ?? false) ? … : …. Shared
        /// projects match only GitHub-created vaults, and all others, including a null project,
        /// match only vaults not created from GitHub. The result is null if no vault matches or it
        /// is not an IVcsDesignVault.
        /// </summary>
        public override IVcsDesignVault DesignVault()
        {
            var designVaultAddress = string.IsNullOrEmpty(this.remoteAddress)
                ? this.gitService.GetAddressByPath(this.GetLocalProjImpl())
                : this.remoteAddress;
            return this.gitPreferences.GetDesignVaultByAddress(designVaultAddress,
                designVault => this.dxpProject?.DM_IsSharedWithMe() ?? false
                    ? designVault.GetCreateKindKind() == TCreateKind.eCreate_FromGitHub
                    : designVault.GetCreateKindKind() != TCreateKind.eCreate_FromGitHub) as IVcsDesignVault;
        }
        
        /// <summary>
        /// Same guard and handle pattern as PushImpl. Only the project folder, identity and refresh
        /// flag reach the service.
        /// </summary>
        protected override int UpdateImpl(IVcsFileNames fileNames, bool force, bool refreshAfterUpdate)
        {
            if (!GuardAgainstSSH(TVcsCommand.vcsUpdate))
            {
                var sshErr = new GitOperationResult(GitOperationResult.StatusCode.Not_Supported, "SSH is not supported");
                return sshErr.ErrorCode;
            }

            this.ReleaseDocumentFileHandles();

            try
            {
                var userIdentity = this.GetUserIdentity();
                var result = this.gitService.Update(this.projectFolder, userIdentity, this, refreshAfterUpdate);
                return result.ErrorCode;
            }
            finally
            {
                this.AcquireDocumentFileHandles();
            }
        }

        /// <summary>
        /// A project counts as managed when its managed-project GUID is non-empty; a null project
        /// counts as not managed.
        /// </summary>
        private bool IsManagedProject()
        {
            var managedProjectGuid = this.dxpProject?.DM_ManagedProjectGUID();
            var isManagedProject = !string.IsNullOrEmpty(managedProjectGuid);
            return isManagedProject;
        }

        /// <summary>
        /// Returns true at once when nothing is modified. Otherwise it asks the user: the first
        /// option runs the save command for managed projects or the commit command for others and
        /// returns that command's Result; the second option continues; any other answer stops.
        /// </summary>
        private bool CheckBeforeUpdate()
        {
            if (!HasModifiedDocuments())
                return true;

            var result = Utils.RunTaskDialog(Resources.UpdateWholeProject,
                Resources.ProjectHasUnsavedChanges,
                new List<string>
                {
                    Resources.SaveAndCommitChanges,
                    Resources.IgnoreAndContinue
                },
                TaskDialogIcon.eWarning);

            switch (result)
            {
                case TaskDialogResult.eResult1:
                    return IsManagedProject()
                        ? ExecuteSaveManagedProjectCommand(this.dxpProject?.DM_ProjectFullPath())
                        : ExecuteCommitProjectCommand(this.dxpProject?.DM_ProjectFullPath());
                case TaskDialogResult.eResult2:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Checks the project's own server document and project file first, then each project
        /// document, stopping at the first modified one. A project that is not IProject counts as
        /// unmodified.
        /// </summary>
        private bool HasModifiedDocuments()
        {
            if (!(this.dxpProject is IProject project))
                return false;

            if (this.IsDocumentModified(project.DM_ServerDocument()) ||
                this.IsFileModified(project.DM_ProjectFullPath()))
                return true;

            foreach (var doc in project.GetProjectDocuments())
            {
                if (this.IsDocumentModified(doc))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Walks the same documents as AcquireDocumentFileHandles and must stay paired with it.
        /// Null server documents are skipped.
        /// </summary>
        private void ReleaseDocumentFileHandles()
        {
            if (!(this.dxpProject is IProject project))
                return;

            var serverDocument = project.DM_ServerDocument();
            serverDocument?.ReleaseDataFileHandle();

            var documents = project.GetProjectDocuments();
            foreach (var doc in documents)
            {
                var serverDoc = doc.DM_ServerDocument();
                serverDoc?.ReleaseDataFileHandle();
            }
        }

        private void AcquireDocumentFileHandles()
        {
            if (!(this.dxpProject is IProject project))
                return;

            var serverDocument = project.DM_ServerDocument();
            serverDocument?.AcquireDataFileHandle();

            var documents = project.GetProjectDocuments();
            foreach (var doc in documents)
            {
                var serverDoc = doc.DM_ServerDocument();
                serverDoc?.AcquireDataFileHandle();
            }
        }

        /// <summary>
        /// Masks the Git status with ModifiedStatuses. A file whose status is only New gives a
        /// non-zero result and counts as modified; a status with none of the three flags gives
        /// zero. An empty path is never checked.
        /// </summary>
        private bool IsFileModified(string filename)
        {
            if (string.IsNullOrEmpty(filename))
                return false;

            var status = this.gitService.GetStatus(filename, this);
            return (status & ModifiedStatuses) != 0;
        }

        /// <summary>
        /// A document is modified if its server document has unsaved edits, or if Git reports the
        /// file on disk as changed.
        /// </summary>
        private bool IsDocumentModified(IDocument document)
        {
            return this.IsDocumentModified(document.DM_ServerDocument()) ||
                   this.IsFileModified(document.DM_FullPath());
        }

        private bool IsDocumentModified(IServerDocument document)
        {
            if (document is null)
                return false;

            return document.GetModified();
        }

        /// <summary>
        /// Serializes the parameters and runs the host command, which can rewrite the string
        /// through ref. The string is then parsed back and Result is read with true as the default.
        /// Push is offered as unavailable. If the command leaves Result unchanged, the preset true
        /// value makes this return true.
        /// </summary>
        private bool ExecuteCommitProjectCommand(string projectFullPath)
        {
            var xmlParameters = new ParameterList();

            xmlParameters.AddParameter(ParamNameAction, ParamValueCommitProject);
            xmlParameters.AddParameter(ParamNameObjectKind, ParamValueProject);
            xmlParameters.AddParameter(ParamNameDocumentPath, projectFullPath);
            xmlParameters.AddParameter(ParamNamePushAvailable, false, true);
            xmlParameters.AddParameter("Result", true, true);

            var parameters = xmlParameters.ToString();
            Utils.RunCommand(CommandVersionControl, ref parameters);
            xmlParameters.SetParameters(parameters);

            return xmlParameters.GetParameterValueDef("Result", true);
        }

        /// <summary>
        /// Same round-trip as the commit command, but runs the managed-object save and asks it to
        /// check untracked files.
        /// </summary>
        private bool ExecuteSaveManagedProjectCommand(string projectFullPath)
        {
            var xmlParameters = new ParameterList();

            xmlParameters.AddParameter(ParamNameProjectFullPath, projectFullPath);
            xmlParameters.AddParameter(ParamNameCheckUntracked, true, true);
            xmlParameters.AddParameter(ParamNamePushAvailable, false, true);
            xmlParameters.AddParameter("Result", true, true);

            var parameters = xmlParameters.ToString();
            Utils.RunCommand(CommandSaveManagedObject, ref parameters);
            xmlParameters.SetParameters(parameters);

            return xmlParameters.GetParameterValueDef("Result", true);
        }

        protected override string RevertImpl(IVcsFileNames fileNames)
        {
            // A null second list means the reverted names are not collected; RevertExImpl passes a
            // list to receive them.
            var result = this.gitService.Revert(fileNames, null);
            return result.Message;
        }

        protected override string RevertExImpl(IVcsFileNames fileNames, IVcsFileNames revertedFileNames)
        {
            var result = this.gitService.Revert(fileNames, revertedFileNames);
            return result.Message;
        }

        protected override string RevertToRevisionImpl(string revision)
        {
            var result = this.gitService.CheckoutRevision(this.projectFolder, revision, true);
            return result.Message;
        }

        protected override string RestoreImpl(IVcsFileNames filenames, IVcsFileNames restoredFilenames)
        {
            var result = this.gitService.Restore(filenames, restoredFilenames);
            return result.Message;
        }

        protected override string DeleteImpl(IVcsFileNames fileNames)
        {
            var result = this.gitService.Remove(fileNames, localOnly: true);
            return result.Message;
        }

        /// <summary>
        /// The bare remote address, unlike GetAuxProjImpl, which adds the project's relative path.
        /// </summary>
        protected override string GetRepositoryRootImpl()
        {
            return this.remoteAddress;
        }
        
        private string GetFullRepositoryAddress(IVcsDesignVault gitVault, string path, string localPath, out string clonePath)
        {
            path = path.Trim('\\', '/');

            string repositoryAddress = gitVault.GetRepositoryAddress();
            if (gitVault.Internal_GetRepositoryType() == (int)TRepositoryType.xvcsAzurerRepository)
            {
                clonePath = string.IsNullOrWhiteSpace(path) || !localPath.EndsWith(path, StringComparison.OrdinalIgnoreCase)
                    ? localPath
                    : localPath.Substring(0, localPath.Length - path.Length);

                clonePath = clonePath?.Trim()?.Trim('\\');
            }
            else
            {
                clonePath = localPath;
                if (!string.IsNullOrEmpty(path))
                    repositoryAddress = repositoryAddress + "/" + path + ".git";
            }
            return repositoryAddress;
        }

        /// <summary>
        /// Uses the current vault's repository type, and the Azure type when no vault is found.
        /// </summary>
        private UserIdentity GetUserIdentity()
        {
            var repositoryType = this.DesignVault()?.GetRepositoryType() ?? TRepositoryType.xvcsAzurerRepository;
            return this.userIdentityService.GetMelnotroIdentity(repositoryType);
        }

        #endregion

        protected override bool SupportsServiceImpl(string argServiceName)
        {
            // Adds three service names to the base set; the comparison is exact and
            // case-sensitive.
            return base.SupportsServiceImpl(argServiceName) || argServiceName == "GitVcsProject" || argServiceName == "VcsShareProject" || argServiceName == "LastRevisionsCache";
        }

        /// <summary>
        /// Stored so the Git service, which receives this project in its calls, can fetch it
        /// through GetConflictResolver.
        /// </summary>
        protected override void SetConflictResolverCallbackImpl(IVCSResolveConflictCallback argConflictResolver)
        {
            this.conflictResolver = argConflictResolver;
        }

        public IVCSResolveConflictCallback GetConflictResolver()
        {
            return this.conflictResolver;
        }

        /// <summary>
        /// History loading is not handled separately; the call goes straight to the normal
        /// checkout.
        /// </summary>
        protected override string CheckoutProjectWithOptionalHistoryImpl(IVcsDesignVault designVault, string path, string localPath, string relPath, bool needLoadHistory)
        {
            return CheckoutProjectImpl(designVault, path, localPath, relPath, needLoadHistory);
        }

        protected override bool SetIsMergedImpl(string fullPath, string mergedRevision)
        {
            return this.gitService.SetIsMerged(fullPath, mergedRevision);
        }

        protected override bool GetIsMergedImpl(string fullPath)
        {
            return this.gitService.GetIsMerged(fullPath);
        }

        protected override IVcsFileNames GetLocalConflictsImpl()
        {
            return this.gitService.GetConflictFiles(this.projectFolder);
        }

        protected override IVcsConflictDataList GetLocalConflictsDataImpl()
        {
            return this.gitService.GetConflictsData(this.projectFolder);
        }

        protected override IVcsFileNames GetRenamedFilesImpl()
        {
            return this.gitService.GetRenamedFiles(this.projectFolder);
        }

        /// <summary>
        /// Same release and reacquire of document handles as ResolveImpl, but resolves conflicts
        /// already present in the local project folder.
        /// </summary>
        protected override int ResolveLocalConflictsImpl(IVcsFileNames fileNames)
        {
            this.ReleaseDocumentFileHandles();

            try
            {
                var userIdentity = this.GetUserIdentity();
                var result = this.gitService.ResolveConflicts(this.projectFolder, fileNames, userIdentity, (IVcsProject) this);
                return result.ErrorCode;
            }
            finally
            {
                this.AcquireDocumentFileHandles();
            }
        }

        protected override bool SaveTheirContentToFileImpl(string conflictFile, string savePath)
        {
            return gitService.SaveTheirContentToFile(this.projectFolder, conflictFile, savePath);
        }

        /// <summary>
        /// Stays false until a fetch event for this project reports failure.
        /// </summary>
        [DispId(6842)]
        public bool IsFetchUnsuccess()
        {
            return isFetchUnsuccess;
        }

        /// <summary>
        /// Reference equality on args.VcsProject keeps events for other project objects from
        /// changing this flag.
        /// </summary>
        private void OnFetch(object sender, FetchEventArgs args)
        {
            if (args.VcsProject == this)
            {
                isFetchUnsuccess = !args.IsSuccess;
            }
        }
    }
}
