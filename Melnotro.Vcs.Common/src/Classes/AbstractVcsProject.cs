/*
 * Adapts a provider's version-control logic to the host's project interfaces. Each public member
 * forwards to a protected *Impl hook, sometimes fixing an argument on the way, so a provider only
 * implements the hooks. Most hooks are abstract, and the optional ones have defaults that return a
 * not-supported code or message, false, null or an empty list, which callers have to accept. Int
 * results carry status codes such as SCC_E_OPNOTSUPPORTED, and string results carry a failure
 * message. Status queries, revision listing, local status, the design vault and the provider type
 * are abstract public members that subclasses implement directly.
 */
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.Vcs.Common.Classes
{
    /// <summary>
    /// The base of a project under a provider's version control: each call of the host's project
    /// interfaces goes to the provider's *Impl hook. Hooks a provider does not override answer
    /// "not supported" (SCC_E_OPNOTSUPPORTED, a message, no revision).
    /// </summary>
    public abstract class AbstractVcsProject : IVcsProject, IVcsProject2, IVcsProject3, IVcsProject4, IVcsProject6, ISupportService
    {
        /// <summary>
        /// Loading and saving the project's version-control settings are left entirely to the
        /// provider's hooks.
        /// </summary>
        public void LoadFromFile(string argFileName) => LoadFromFileImpl(argFileName);
        public void SaveToFile(string argFileName) => SaveToFileImpl(argFileName);
        public int GetProjPath(IVcsDesignVault argDesignVault) => GetProjPathImpl(argDesignVault);
        public int OpenProject() => OpenProjectImpl();
        public int CloseProject() => CloseProjectImpl();
        public int RemoveProject(IVcsFileNames argFileNames, string argComment) => RemoveProjectImpl(argFileNames, argComment);
        public int RunVcs(IVcsFileNames argFileNames) => RunVcsImpl(argFileNames);
        /// <summary>
        /// Implemented directly by the subclass with no *Impl hook in between, as are
        /// GetStatusWithPrefetch, GetRevisions and GetLocalStatus.
        /// </summary>
        public abstract TVCSStatusSet GetStatus(string fileName, IVcsBackgroundThread thread);
        public int Properties(string argFileName) => PropertiesImpl(argFileName);
        public int Diff(string argFileName) => DiffImpl(argFileName);
        public abstract TVCSStatusSet GetStatusWithPrefetch(string fileName, IVcsBackgroundThread thread);
        /// <summary>The added-file callback is not called back: the provider adds the list as one.</summary>
        public string Add(IVcsFileNames argFileNames, string argComment, TAddedFileCallBackMethod argAddedFileCallBack, TVcsAddFlags argFlags) => AddImpl(argFileNames, argComment, argFlags);
        public int CheckIn(IVcsFileNames argFileNames, string argComment) => CheckInImpl(argFileNames, argComment);
        public int CheckInKeep(IVcsFileNames argFileNames, string argComment) => CheckInKeepImpl(argFileNames, argComment);
        public int Lock(IVcsFileNames argFileNames, string argComment) => LockImpl(argFileNames, argComment);
        public int Remove(IVcsFileNames argFileNames, string argComment) => RemoveImpl(argFileNames, argComment);
        public int Unlock(IVcsFileNames argFileNames) => UnlockImpl(argFileNames);
        public int Get(IVcsFileNames argFileNames) => GetImpl(argFileNames);
        public int History(IVcsFileNames argFileNames) => HistoryImpl(argFileNames);
        /// <summary>
        /// Always asks the hook to refresh after updating, so only a subclass can call UpdateImpl
        /// with false.
        /// </summary>
        public int Update(IVcsFileNames argFileNames, bool argForce) => UpdateImpl(argFileNames, argForce, true);
        public int Commit(IVcsFileNames argFileNames, string argComment) => CommitImpl(argFileNames, argComment);
        public int Resolve(IVcsFileNames argFileNames) => ResolveImpl(argFileNames);
        public abstract IVcsRevisions GetRevisions(string fileName, IVcsBackgroundThread thread);
        public int GetRevision(string argFileName, string argRevision, string argRevisionFileName) => GetRevisionImpl(argFileName, argRevision, argRevisionFileName);
        public int Rename(string argOldName, string argNewName) => RenameImpl(argOldName, argNewName);
        public int GetCommandOptions(TVcsCommand argCommand) => GetCommandOptionsImpl(argCommand);
        public bool SupportsCommand(TVcsCommand argCommand, string argFileName) => SupportsCommandImpl(argCommand, argFileName);
        /// <summary>
        /// Each getter and setter forwards to its own hook, so this class keeps no state of its own
        /// and where these values live is up to the provider.
        /// </summary>
        public bool GetConnected() => GetConnectedImpl();
        public bool GetUseCommit() => GetUseCommitImpl();
        public string GetUserName() => GetUserNameImpl();
        public string GetProjectName() => GetProjectNameImpl();
        public string GetLocalProj() => GetLocalProjImpl();
        public string GetAuxProj() => GetAuxProjImpl();
        public bool GetCanCache() => GetCanCacheImpl();
        public void SetUserName(string argValue) => SetUserNameImpl(argValue);
        public void SetProjectName(string argValue) => SetProjectNameImpl(argValue);
        public void SetLocalProj(string argValue) => SetLocalProjImpl(argValue);
        public void SetAuxProj(string argValue) => SetAuxProjImpl(argValue);
        /// <summary>
        /// Always loads history. CheckoutProjectWithOptionalHistory lets the caller skip it, and
        /// because it reaches a separate hook, a provider may handle the two paths differently.
        /// </summary>
        public string CheckoutProject(IVcsDesignVault argDesignVault, string argPath, string argLocalPath, string argRelPath) => CheckoutProjectImpl(argDesignVault, argPath, argLocalPath, argRelPath, true);
        public string CheckoutProjectWithOptionalHistory(IVcsDesignVault argDesignVault, string argPath, string argLocalPath, string argRelPath, bool argNeedLoadHistory) => CheckoutProjectWithOptionalHistoryImpl(argDesignVault, argPath, argLocalPath, argRelPath, argNeedLoadHistory);
        public void LinkLocalFolder(string argLocalFolderFullPath) => LinkLocalFolderImpl(argLocalFolderFullPath);
        public void BringToDate(string argLocalFolderFullPath) => BringToDateImpl(argLocalFolderFullPath);
        public void InitializeAndAddFiles(TVCSAddFilesSettings argSettings) => InitializeAndAddFilesImpl(argSettings);
        public string GetLocationInRepository(string argFullPath) => GetLocationInRepositoryImpl(argFullPath);
        /// <summary>
        /// Reaches its own hook, separate from GetLocationInRepositoryImpl, so a host can ask first
        /// whether a location lookup is available.
        /// </summary>
        public bool CanGetLocationInRepository() => CanGetLocationInRepositoryImpl();
        public string CheckoutProjectSilently() => CheckoutProjectSilentlyImpl();
        public void List(string argLocalFolderFullPath, IVcsFileNames argFileNames) => ListImpl(argLocalFolderFullPath, argFileNames);
        public int CleanUp(IVcsFileNames argFolders) => CleanUpImpl(argFolders);
        public IDXPProject GetProject() => GetProjectImpl();
        public void SetProject(IDXPProject argProject) => SetProjectImpl(argProject);
        /// <summary>
        /// Has an empty body: the interface requires the member, and it does nothing here.
        /// </summary>
        public void DoNotUse_I_ObjectAddress_49() { }
        public string Export(string argFileName, string argLocalDirectory) => ExportImpl(argFileName, argLocalDirectory);
        public string GetRepositoryRoot() => GetRepositoryRootImpl();
        public abstract IVcsDesignVault DesignVault();
        /// <summary>
        /// Returns an empty string rather than null when the subclass reports no design vault;
        /// otherwise it returns the vault's own name.
        /// </summary>
        public string DesignVaultName() => DesignVault()?.GetName() ?? string.Empty;
        public abstract TProviderType ProviderType();
        public bool IsThreadSafe() => IsThreadSafeImpl();
        /// <summary>
        /// Delete, Revert and RevertEx return a message string, unlike Remove, which returns a
        /// status code.
        /// </summary>
        public string Delete(IVcsFileNames argFileNames) => DeleteImpl(argFileNames);
        public string Revert(IVcsFileNames argFileNames) => RevertImpl(argFileNames);
        public string GetFilenameUniqueIDForRepository(string argFileName) => GetFilenameUniqueIDForRepositoryImpl(argFileName);
        public string RevertEx(IVcsFileNames argFileNames, out IVcsFileNames argReverterFileNames)
        {
            // A fresh list is created on every call and handed to RevertExImpl to fill. The caller
            // therefore always gets a non-null list even when the hook adds nothing.
            argReverterFileNames = new VcsFileNames();
            return RevertExImpl(argFileNames, argReverterFileNames);
        }
        public abstract TVCSStatusSet GetLocalStatus(string fileName);
        public string GetOldPath(string argPath) => GetOldPathImpl(argPath);
        /// <summary>
        /// The out list is whatever GetOldPathsImpl returns, null included.
        /// </summary>
        public void GetOldPaths(IVcsFileNames argFileNames, out IVcsFileNames argOldFileNames) => argOldFileNames = GetOldPathsImpl(argFileNames);
        /// <summary>
        /// Passes null as the files to migrate, while SwitchTo_2 passes the caller's list, so
        /// SwitchToImpl has to accept both.
        /// </summary>
        public void SwitchTo(IVcsProject argTargetVcsProject, string argTargetRepositoryPath) => SwitchToImpl(argTargetVcsProject, argTargetRepositoryPath, null);
        public void SwitchTo_2(IVcsProject argTargetVcsProject, string argTargetRepositoryPath, IStrings argFilesToMigrate) => SwitchToImpl(argTargetVcsProject, argTargetRepositoryPath, argFilesToMigrate);
        public string GetWorkingCopyRoot() => GetWorkingCopyRootImpl();
        public void GetAllRepositoryFiles(IVcsFileNames argFileNames) => GetAllRepositoryFilesImpl(argFileNames);
        public int CommitEx(IVcsFileNames argFileNames, long argCommitTime, string arguthor, string argComment) => CommitExImpl(argFileNames, argCommitTime, arguthor, argComment);
        public string Restore(IVcsFileNames argFileNames, IVcsFileNames argRestoredFilenames) => RestoreImpl(argFileNames, argRestoredFilenames);
        public string RevertToRevision(string revision) => RevertToRevisionImpl(revision);
        public bool Fetch() => FetchImpl();
        public IVcsRevisions GetLocalRevisions(string argFileName) => GetLocalRevisionsImpl(argFileName);
        public bool TestConnection(bool argSilentMode) => TestConnectionImpl(argSilentMode);
        public bool RemoteSwitchSSHToHttps() => RemoteSwitchSSHToHttpsImpl();
        /// <summary>
        /// Without an override, GetLastRevision reads the cache, while GetLastRevisionFromRepo
        /// returns null until a provider overrides its hook.
        /// </summary>
        public IVcsRevisionInfo GetLastRevision(string argFileName, bool argUseRemoteHistory) => GetLastRevisionImpl(argFileName, argUseRemoteHistory);
        public IVcsRevisionInfo GetLastRevisionFromCache(string argFileName, bool argUseRemoteHistory) => GetLastRevisionFromCacheImpl(argFileName, argUseRemoteHistory);
        public IVcsRevisionInfo GetLastRevisionFromRepo(string argFileName, bool argUseRemoteHistory) => GetLastRevisionFromRepoImpl(argFileName, argUseRemoteHistory);
        public IVcsRevisionInfo GetBaseRevisionFromCache(string argFileName) => GetBaseRevisionFromCacheImpl(argFileName);
        public IVcsRevisionInfo GetBaseRevisionFromRepo(string argFileName) => GetBaseRevisionFromRepoImpl(argFileName);
        public IVcsRevisionInfo GetRevisionFromRepo(string argFileName, string argRevision, bool argUseRemoteHistory) => GetRevisionFromRepoImpl(argFileName, argRevision, argUseRemoteHistory);
        public IVcsRevisions GetLastRevisions(IVcsFileNames argFileNames, bool argUseRemoteHistory) => GetLastRevisionsImpl(argFileNames, argUseRemoteHistory);
        public void SetConflictResolverCallback(IVCSResolveConflictCallback argConflictResolver) => SetConflictResolverCallbackImpl(argConflictResolver);
        public bool SetIsMerged(string argFullPath, string argMergedRevision) => SetIsMergedImpl(argFullPath, argMergedRevision);
        public bool GetIsMerged(string argFullPath) => GetIsMergedImpl(argFullPath);
        public IVcsFileNames GetLocalConflicts() => GetLocalConflictsImpl();
        public IVcsConflictDataList GetLocalConflictsData() => GetLocalConflictsDataImpl();
        public IVcsFileNames GetRenamedFiles() => GetRenamedFilesImpl();
        public int ResolveLocalConflicts(IVcsFileNames argFileNames) => ResolveLocalConflictsImpl(argFileNames);
        public bool SaveTheirContentToFile(string argConflictFile, string argSavePath) => SaveTheirContentToFileImpl(argConflictFile, argSavePath);
        /// <summary>
        /// Whether a service is answered is decided by SupportsServiceImpl, so subclasses extend
        /// the list there.
        /// </summary>
        public bool SupportsService(string argServiceName) => SupportsServiceImpl(argServiceName);

        protected abstract void LoadFromFileImpl(string fileName);
        protected abstract void SaveToFileImpl(string fileName);
        protected abstract int GetProjPathImpl(IVcsDesignVault designVault);
        protected abstract int OpenProjectImpl();
        protected abstract int CloseProjectImpl();
        protected abstract int RemoveProjectImpl(IVcsFileNames fileNames, string comment);
        protected abstract int RunVcsImpl(IVcsFileNames fileNames);
        protected abstract int PropertiesImpl(string fileName);
        protected abstract int DiffImpl(string fileName);
        protected abstract string AddImpl(IVcsFileNames fileNames, string comment, TVcsAddFlags flags);
        protected abstract int CheckInImpl(IVcsFileNames fileNames, string comment);
        protected abstract int CheckInKeepImpl(IVcsFileNames fileNames, string comment);
        protected abstract int LockImpl(IVcsFileNames fileNames, string comment);
        protected abstract int RemoveImpl(IVcsFileNames fileNames, string comment);
        protected abstract int UnlockImpl(IVcsFileNames fileNames);
        protected abstract int GetImpl(IVcsFileNames fileNames);
        protected abstract int HistoryImpl(IVcsFileNames fileNames);
        protected abstract int UpdateImpl(IVcsFileNames fileNames, bool force, bool refreshAfterUpdate);
        protected abstract int CommitImpl(IVcsFileNames fileNames, string comment);
        protected abstract int ResolveImpl(IVcsFileNames fileNames);
        protected abstract int GetRevisionImpl(string fileName, string revision, string revisionFileName);
        protected abstract int RenameImpl(string oldName, string newName);
        protected abstract int GetCommandOptionsImpl(TVcsCommand command);
        protected abstract bool SupportsCommandImpl(TVcsCommand command, string fileName);
        protected abstract bool GetConnectedImpl();
        protected abstract bool GetUseCommitImpl();
        protected abstract string GetUserNameImpl();
        protected abstract string GetProjectNameImpl();
        protected abstract string GetLocalProjImpl();
        protected abstract string GetAuxProjImpl();
        protected abstract bool GetCanCacheImpl();
        protected abstract void SetUserNameImpl(string value);
        protected abstract void SetProjectNameImpl(string value);
        protected abstract void SetLocalProjImpl(string value);
        protected abstract void SetAuxProjImpl(string value);
        protected abstract string CheckoutProjectImpl(IVcsDesignVault designVault, string path, string localPath, string relPath, bool needLoadHistory = true);
        protected abstract string CheckoutProjectWithOptionalHistoryImpl(IVcsDesignVault designVault, string path, string localPath, string relPath, bool needLoadHistory);
        protected abstract void LinkLocalFolderImpl(string localFolderFullPath);
        protected abstract void BringToDateImpl(string localFolderFullPath);
        protected abstract void InitializeAndAddFilesImpl(TVCSAddFilesSettings settings);
        protected abstract string GetLocationInRepositoryImpl(string fullPath);
        protected abstract bool CanGetLocationInRepositoryImpl();
        protected abstract string CheckoutProjectSilentlyImpl();
        protected abstract void ListImpl(string localFolderFullPath, IVcsFileNames fileNames);
        protected abstract int CleanUpImpl(IVcsFileNames folders);
        protected abstract IDXPProject GetProjectImpl();
        protected abstract void SetProjectImpl(IDXPProject project);
        /// <summary>
        /// Without an override, Export returns the message built by NotSupported, which the caller
        /// receives as a failure.
        /// </summary>
        protected virtual string ExportImpl(string fileName, string localDirectory) => NotSupported(nameof(Export));
        protected abstract string GetRepositoryRootImpl();
        protected abstract bool IsThreadSafeImpl();
        protected abstract string DeleteImpl(IVcsFileNames fileNames);
        protected abstract string RevertImpl(IVcsFileNames fileNames);
        protected abstract string GetFilenameUniqueIDForRepositoryImpl(string filename);
        protected abstract string RevertExImpl(IVcsFileNames fileNames, IVcsFileNames revertedFileNames);
        protected abstract string GetOldPathImpl(string path);
        protected abstract IVcsFileNames GetOldPathsImpl(IVcsFileNames fileNames);
        protected abstract void SwitchToImpl(IVcsProject targetVcsProject, string targetRepositoryPath, IStrings filesToMigrate);
        protected abstract string GetWorkingCopyRootImpl();
        protected abstract void GetAllRepositoryFilesImpl(IVcsFileNames fileNames);
        /// <summary>
        /// Without an override, a timed commit returns SCC_E_OPNOTSUPPORTED, so the host sees an
        /// unsupported operation rather than an error from the provider.
        /// </summary>
        protected virtual int CommitExImpl(IVcsFileNames fileNames, long commitTime, string author, string comment) => RT_VcsInterfaces.Consts.SCC_E_OPNOTSUPPORTED;
        protected abstract string RestoreImpl(IVcsFileNames filenames, IVcsFileNames restoredFilenames);
        protected abstract string RevertToRevisionImpl(string revision);
        /// <summary>
        /// Fetching and switching a remote from SSH to HTTPS report false by default, and local
        /// revisions are null.
        /// </summary>
        protected virtual bool FetchImpl() => false;
        protected virtual IVcsRevisions GetLocalRevisionsImpl(string fileName) => null;
        protected abstract bool TestConnectionImpl(bool silentMode);
        protected virtual bool RemoteSwitchSSHToHttpsImpl() => false;
        protected virtual IVcsRevisionInfo GetLastRevisionImpl(string fileName, bool useRemoteHistory) => GetLastRevisionFromCacheImpl(fileName, useRemoteHistory);
        protected abstract IVcsRevisionInfo GetLastRevisionFromCacheImpl(string fileName, bool useRemoteHistory);
        /// <summary>
        /// The repository and base revision lookups default to null, so callers need to read null
        /// as no revision available.
        /// </summary>
        protected virtual IVcsRevisionInfo GetLastRevisionFromRepoImpl(string fileName, bool useRemoteHistory) => null;
        protected virtual IVcsRevisionInfo GetBaseRevisionFromCacheImpl(string fileName) => null;
        protected virtual IVcsRevisionInfo GetBaseRevisionFromRepoImpl(string fileName) => null;
        protected virtual IVcsRevisionInfo GetRevisionFromRepoImpl(string fileName, string revision, bool useRemoteHistory) => null;
        protected virtual IVcsRevisions GetLastRevisionsImpl(IVcsFileNames filenames, bool useRemoteHistory) => null;
        protected abstract void SetConflictResolverCallbackImpl(IVCSResolveConflictCallback conflictResolver);
        protected abstract bool SetIsMergedImpl(string fullPath, string mergedRevision);
        protected abstract bool GetIsMergedImpl(string fullPath);
        protected abstract IVcsFileNames GetLocalConflictsImpl();
        protected abstract IVcsConflictDataList GetLocalConflictsDataImpl();
        /// <summary>
        /// Returns an empty list rather than null, so callers can iterate the result without a null
        /// check.
        /// </summary>
        protected virtual IVcsFileNames GetRenamedFilesImpl() => new VcsFileNames();
        protected abstract int ResolveLocalConflictsImpl(IVcsFileNames fileNames);
        protected abstract bool SaveTheirContentToFileImpl(string conflictFile, string savePath);
        /// <summary>
        /// No public member of this class calls this hook; it is reachable only from subclasses,
        /// and its optional revision defaults to null.
        /// </summary>
        protected abstract int PushImpl(string revisionToRevertIfRejected = null);
        /// <summary>The base answers the services of the interfaces it implements.</summary>
        protected virtual bool SupportsServiceImpl(string argServiceName) =>
            argServiceName == "VcsProject" || argServiceName == "VcsProject2" || argServiceName == "VcsProject3" ||
            argServiceName == "VcsProject4" || argServiceName == "VcsProject6";

        /// <summary>A string result carries the message of a failure; this one names the call.</summary>
        protected string NotSupported(string operation) => $"{ProviderType()}: {operation} is not supported";
    }
}
