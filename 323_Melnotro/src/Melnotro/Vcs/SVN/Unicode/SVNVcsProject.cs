/*
 * Adapts a Subversion working copy to the abstract version-control project contract: most
 * overrides refresh credentials and then forward one call to the shared SVNProxy instance, turning
 * its boolean or string outcome into an ErrorCodeEnum value or a message string. One
 * SVNConnectionString holds the working-copy path, repository URL, user name and password, and
 * every proxy call reads it. Its URL must be set before any credential refresh, because the design
 * vault that supplies the user name and password is looked up by that URL. The class also keeps a
 * case-insensitive cache of local and remote revision details per file, which
 * GetLastRevisionFromCacheImpl reads back. Several members return fixed codes without contacting
 * the repository.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Vcs.Common.Classes;
using Melnotro.Vcs.SVN.Unicode.BaseClasses;
using Melnotro.Vcs.SVN.Unicode.Common;
using Melnotro.Vcs.SVN.Unicode.Enums;
using Melnotro.Vcs.SVN.Unicode.Interfaces;
using Melnotro.Vcs.SVN.Unicode.Properties;
using Melnotro.Vcs.SVN.Unicode.Utils;
using DXP;

namespace Melnotro.Vcs.SVN.Unicode
{
    public class SVNVcsProject : AbstractVcsProject, ISVNUnicodeProject, ISVNFileEditInfoCache
    {
        /// <summary>
        /// Builds the IVcsFileNames list that RenameImpl hands to the VCS manager for its refresh.
        /// </summary>
        private readonly ISVNVcsFileNamesFactory vcsFileNamesFactory;

        /// <summary>
        /// Set to true in the constructor and returned as is by GetConnectedImpl.
        /// </summary>
        private bool connected;
        private string userName;
        private string projectName;
        /// <summary>
        /// Shared by nearly every operation. LoadFromFileImpl, SetLocalProjImpl, SetAuxProjImpl and
        /// CheckoutProjectImpl set its path and URL, and UpdateCredentials overwrites its user name
        /// and password before proxy calls.
        /// </summary>
        private SVNConnectionString connectionString;
        private IDXPProject project;
        /// <summary>
        /// Maps a file path to the revision, author and time of its last local and remote edit. It
        /// is filled through Add and read by GetLastRevisionFromCacheImpl.
        /// </summary>
        private ConcurrentDictionary<string, SVNFileEditInfo> fileEditInfoCache;

        #region Implementation of ISVNUnicodeProject

        public SVNVcsProject()
        {
            connected = true;
            userName = string.Empty;
            projectName = string.Empty;
            connectionString = new SVNConnectionString();
            vcsFileNamesFactory = new SVNVcsFileNamesFactory();
            // Keys are compared ordinally and ignoring case, so "C:\P\a.SchDoc" and
            // "c:\p\A.schdoc" share one entry.
            fileEditInfoCache = new ConcurrentDictionary<string, SVNFileEditInfo>(StringComparer.OrdinalIgnoreCase);
            project = null;
        }

        public SVNConnectionString GetConnectionString()
        {
            return connectionString;
        }

        #endregion

        /// <summary>
        /// Checks out into the working-copy folder and returns an empty string on success or the
        /// SVN error caption on failure. The process current directory is switched to the target
        /// folder for the proxy call and restored in the finally block, even if Checkout throws.
        /// The current directory is process-wide, so other threads see the switch while it lasts.
        /// </summary>
        private string DoCheckoutProject(bool logError, bool showDialog)
        {
            // Creates the folder and any missing parents, so that SetCurrentDirectory below cannot
            // fail on a fresh path.
            Directory.CreateDirectory(connectionString.WorkingCopyFullPath);

            var currentDir = Directory.GetCurrentDirectory();
            string result = String.Empty;
            try
            {
                Directory.SetCurrentDirectory(connectionString.WorkingCopyFullPath);
                if (!SVNProxy.GetInstance().Checkout(connectionString, logError, showDialog))
                    result = Unicode.Properties.Resources.SVNErrorCaption;
            }
            finally
            {
                Directory.SetCurrentDirectory(currentDir);
            }

            return result;
        }

        /// <summary>
        /// The project file's folder becomes the working copy. Repository info and credentials are
        /// only loaded when that folder is a Subversion working copy; otherwise just the path is
        /// kept.
        /// </summary>
        protected override void LoadFromFileImpl(string fileName)
        {
            connectionString.WorkingCopyFullPath = Path.GetDirectoryName(fileName);
            if (SVNUtil.CheckIfDirIsSVN(connectionString.WorkingCopyFullPath))
            {
                SVNProxy.GetInstance().GetInfoOnWorkingCopy(connectionString, null);
                // Runs after GetInfoOnWorkingCopy, so the credential lookup can see the URL that
                // the info call may have put on the connection.
                UpdateCredentials(connectionString);
            }
        }

        protected override void SaveToFileImpl(string fileName)
        {
        }

        protected override int GetProjPathImpl(IVcsDesignVault designVault)
        {
            return (int) ErrorCodeEnum.VERR_CANCEL;
        }

        protected override int OpenProjectImpl()
        {
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        protected override int CloseProjectImpl()
        {
            SVNProxy.GetInstance().CloseProject(connectionString);
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        /// <summary>
        /// Maps the proxy's boolean to VSTAT_OK or VERR_PROCESSING. RemoveImpl makes the same proxy
        /// call, but it first refreshes credentials and always reports VSTAT_OK.
        /// </summary>
        protected override int RemoveProjectImpl(IVcsFileNames fileNames, string comment)
        {
            var result = SVNProxy.GetInstance().Remove(connectionString, comment, fileNames)
                ? (int) ErrorCodeEnum.VSTAT_OK
                : (int) ErrorCodeEnum.VERR_PROCESSING;
            return result;
        }

        protected override int RunVcsImpl(IVcsFileNames fileNames)
        {
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        /// <summary>
        /// Credentials are refreshed first. The proxy instance is fetched for the given background
        /// thread, and this object is passed so the proxy can work with the project.
        /// </summary>
        public override TVCSStatusSet GetStatus(string fileName, IVcsBackgroundThread thread)
        {
            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance(thread).GetStatus(connectionString, fileName, thread, this);
        }

        public override TVCSStatusSet GetLocalStatus(string fileName)
        {
            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance().GetLocalStatus(connectionString, fileName, this);
        }

        protected override int PropertiesImpl(string fileName)
        {
            SVNPropertiesForm.Run(connectionString, fileName);
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        protected override int DiffImpl(string fileName)
        {
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        public override TVCSStatusSet GetStatusWithPrefetch(string fileName, IVcsBackgroundThread thread)
        {
            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance(thread).GetStatusWithPrefetch(connectionString, fileName, thread, this);
        }

        protected override string AddImpl(IVcsFileNames fileNames, string comment, TVcsAddFlags flags)
        {
            UpdateCredentials(connectionString);
            // Only the ADD_FORCE bit of the flags reaches the proxy; any other flag bits are
            // dropped here.
            return SVNProxy.GetInstance()
                .AddFiles(connectionString, comment, fileNames, flags.HasFlag(TVcsAddFlags.ADD_FORCE));
        }

        protected override string GetOldPathImpl(string path)
        {
            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance().GetOldPath(connectionString, path);
        }

        protected override IVcsFileNames GetOldPathsImpl(IVcsFileNames fileNames)
        {
            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance().GetOldPaths(connectionString, fileNames);
        }

        protected override int CheckInImpl(IVcsFileNames fileNames, string comment)
        {
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        protected override int CheckInKeepImpl(IVcsFileNames fileNames, string comment)
        {
            return CheckInImpl(fileNames, comment);
        }

        protected override int LockImpl(IVcsFileNames fileNames, string comment)
        {
            UpdateCredentials(connectionString);
            SVNProxy.GetInstance().Lock(connectionString, fileNames, comment);
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        protected override int RemoveImpl(IVcsFileNames fileNames, string comment)
        {
            UpdateCredentials(connectionString);
            SVNProxy.GetInstance().Remove(connectionString, comment, fileNames);
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        protected override int UnlockImpl(IVcsFileNames fileNames)
        {
            UpdateCredentials(connectionString);
            SVNProxy.GetInstance().Unlock(connectionString, fileNames);
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        protected override int GetImpl(IVcsFileNames fileNames)
        {
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        protected override int HistoryImpl(IVcsFileNames fileNames)
        {
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        protected override int UpdateImpl(IVcsFileNames fileNames, bool force, bool refreshAfterUpdate)
        {
            UpdateCredentials(connectionString);
            // The force flag is passed through, while the two trailing proxy arguments are fixed
            // to true and false. refreshAfterUpdate is not used.
            SVNProxy.GetInstance().Update(connectionString, fileNames, force, true, false);
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        protected override int CommitImpl(IVcsFileNames fileNames, string comment)
        {
            UpdateCredentials(connectionString);
            // Commit returns a string; anything non-empty is taken as failure and reported as
            // int.MinValue instead of an ErrorCodeEnum value.
            var commitInfo = SVNProxy.GetInstance().Commit(connectionString, comment, fileNames, true);
            if (!string.IsNullOrEmpty(commitInfo))
            {
                return int.MinValue;
            }

            return (int)ErrorCodeEnum.VSTAT_OK;
        }

        /// <summary>
        /// Nothing is resolved unless the user confirms the dialog. Declining returns int.MinValue
        /// without any proxy call or credential refresh.
        /// </summary>
        protected override int ResolveImpl(IVcsFileNames fileNames)
        {
            const string title = "Confirm";
            if (!MessageBox.ConfirmNoYes(Resources.ResolveConflictConfirmationMessage, title, null))
            {
                return int.MinValue;
            }

            UpdateCredentials(connectionString);
            SVNProxy.GetInstance().Resolve(connectionString, fileNames);
            return (int)ErrorCodeEnum.VSTAT_OK;
        }

        protected override IVcsFileNames GetLocalConflictsImpl()
        {
            return null;
        }

        protected override IVcsConflictDataList GetLocalConflictsDataImpl()
        {
            return null;
        }

        /// <summary>
        /// Unlike ResolveImpl, there is no confirmation prompt before the proxy resolves the files.
        /// </summary>
        protected override int ResolveLocalConflictsImpl(IVcsFileNames fileNames)
        {
            UpdateCredentials(connectionString);
            SVNProxy.GetInstance().Resolve(connectionString, fileNames);
            return (int)ErrorCodeEnum.VSTAT_OK;
        }

        protected override bool SaveTheirContentToFileImpl(string conflictFile, string savePath)
        {
            return false;
        }

        /// <summary>
        /// Builds the revision history of one file. Info supplies the URL and the checkout
        /// revision. If Info fails, the URL is rebuilt from the folder's repository location plus
        /// the file name, and no checkout revision is known. Log entries are then turned into
        /// VcsRevisionInfo items, with the first one at or below the checkout revision marked as
        /// the user's revision.
        /// </summary>
        public override IVcsRevisions GetRevisions(string fileName, IVcsBackgroundThread thread)
        {
            string url = fileName;
            string repo, svnAppend;
            string revString;
            int userCheckoutRevision = 0;
            if (SVNProxy.GetInstance(thread).Info(connectionString, fileName, thread, out url, out repo, out svnAppend, out revString))
            {
                // The checkout revision is only taken when the file exists locally; otherwise it
                // stays 0. A revString that does not parse also gives 0.
                if (File.Exists(fileName))
                {
                    userCheckoutRevision = SVNUtil.StrToIntDef(revString, 0);
                }
            }
            else
            {
                IVcsManager vcsMgr = null;
                EDP.RtVcsUtils.GetVCSManager(ref vcsMgr);

                var repoLoc = vcsMgr.GetLocationInRepository(this, Path.GetDirectoryName(fileName));
                // The folder's repository location and the bare file name are joined with a single
                // slash, for example "L" and "a.SchDoc" give "L/a.SchDoc".
                url = repoLoc + "/" + Path.GetFileName(SVNUtil.GetTrueFilePath(fileName));
            }
            VCSRevisions result = new VCSRevisions();
            System.Collections.ObjectModel.Collection<LogItem> logs = null;

            if (SVNProxy.GetInstance(thread).Log(connectionString, url, thread, out logs) && logs != null)
            {
                foreach (var log in logs)
                {
                    // UTC log times are converted to local time before building entries; times of
                    // any other kind are kept as they are.
                    if (log.Time.Kind == DateTimeKind.Utc)
                    {
                        log.Time = log.Time.ToLocalTime();
                    }
                    var isUserRevision = false;
                    // Example: checkout revision 42 and log revisions 50, 45, 40, 30. Only 40 is
                    // flagged, because the counter is then reset to 0 and 30 is above 0. If no
                    // checkout revision was found, the counter is 0 and only entries with revision
                    // 0 or below could be flagged.
                    if (log.Revision <= userCheckoutRevision)
                    {
                        isUserRevision = true;
                        userCheckoutRevision = 0;
                    }

                    result.Add(new VcsRevisionInfo(log.Revision.ToString(), log.Author, log.LogMessage, log.Time, isUserRevision, String.Empty));
                }
            }
            return result;
        }

        protected override int GetRevisionImpl(string fileName, string revision, string revisionFileName)
        {
            UpdateCredentials(connectionString);
            // Maps the proxy's boolean result to VSTAT_OK or VERR_PROCESSING.
            return SVNProxy.GetInstance().ExtractRevision(connectionString, fileName, revision, revisionFileName, this) ? (int) ErrorCodeEnum.VSTAT_OK : (int) ErrorCodeEnum.VERR_PROCESSING;
        }

        protected override string RevertExImpl(IVcsFileNames fileNames, IVcsFileNames revertedFileNames)
        {
            // A non-null but empty list returns an empty string without contacting the proxy. A
            // null list is still passed on to Revert.
            if (fileNames != null && fileNames.GetCount() == 0)
            {
                return String.Empty;
            }

            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance().Revert(connectionString, fileNames, revertedFileNames);
        }

        protected override string RestoreImpl(IVcsFileNames filenames, IVcsFileNames restoredFilenames = null)
        {
            // Same short-circuit as RevertExImpl: an empty, non-null list ends the call, while
            // null goes to the proxy.
            if (filenames != null && filenames.GetCount() == 0)
            {
                return String.Empty;
            }

            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance().Restore(connectionString, filenames, restoredFilenames);
        }

        protected override int RenameImpl(string oldName, string newName)
        {
            // Move reports success with an empty string. Any other text maps to VERR_PROCESSING.
            var result = SVNProxy.GetInstance().Move(connectionString, oldName, newName, true) == string.Empty
                ? (int) ErrorCodeEnum.VSTAT_OK
                : (int) ErrorCodeEnum.VERR_PROCESSING;
            if (result == (int) ErrorCodeEnum.VSTAT_OK)
            {
                IVcsManager vcsManager = null;
                // The old and new paths are refreshed together, and only when the move succeeded
                // and a VCS manager is available.
                if (EDP.RtVcsUtils.GetVCSManager(ref vcsManager))
                {
                    vcsManager.Refresh(vcsFileNamesFactory.CreateFromFileNames(new[] {oldName, newName}));
                }
            }
            return result;
        }

        protected override int GetCommandOptionsImpl(TVcsCommand command)
        {
            return (int) ErrorCodeEnum.VSTAT_OK;
        }

        /// <summary>
        /// The workspace is asked whether a project owns the file. Both branches accept the same
        /// commands, so the answer does not depend on that lookup, and any command not listed
        /// returns false.
        /// </summary>
        protected override bool SupportsCommandImpl(TVcsCommand command, string fileName)
        {
            var dxpProject = DXP.IDXPWorkSpaceHelper.DM_GetProjectFromPath(DXP.IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client), fileName);
            if (dxpProject != null)
            {
                switch (command)
                {
                    case TVcsCommand.VCMD_ADD:
                    case TVcsCommand.VCMD_ADD_EX:
                    case TVcsCommand.VCMD_CHECKOUT:
                    case TVcsCommand.VCMD_COMMIT:
                    case TVcsCommand.VCMD_GET_OLD_PATH:
                    case TVcsCommand.VCMD_HISTORY:
                    case TVcsCommand.VCMD_LIST:
                    case TVcsCommand.VCMD_LOCK:
                    case TVcsCommand.VCMD_LOCK_MANY:
                    case TVcsCommand.VCMD_OPEN_PROJECT:
                    case TVcsCommand.VCMD_OPTIONS:
                    case TVcsCommand.VCMD_REMOVE:
                    case TVcsCommand.VCMD_REMOVE_MANY:
                    case TVcsCommand.VCMD_RENAME:
                    case TVcsCommand.VCMD_UNLOCK:
                    case TVcsCommand.VCMD_UNLOCK_MANY:
                    case TVcsCommand.VCMD_UPDATE:
                    case TVcsCommand.VCMD_UPDATE_MANY:
                        return true;
                    default:
                        return false;
                }
            }
            switch (command)
            {
                case TVcsCommand.VCMD_ADD:
                case TVcsCommand.VCMD_ADD_EX:
                case TVcsCommand.VCMD_CHECKOUT:
                case TVcsCommand.VCMD_COMMIT:
                case TVcsCommand.VCMD_GET_OLD_PATH:
                case TVcsCommand.VCMD_HISTORY:
                case TVcsCommand.VCMD_LIST:
                case TVcsCommand.VCMD_LOCK:
                case TVcsCommand.VCMD_LOCK_MANY:
                case TVcsCommand.VCMD_OPEN_PROJECT:
                case TVcsCommand.VCMD_OPTIONS:
                case TVcsCommand.VCMD_REMOVE:
                case TVcsCommand.VCMD_REMOVE_MANY:
                case TVcsCommand.VCMD_RENAME:
                case TVcsCommand.VCMD_UNLOCK:
                case TVcsCommand.VCMD_UNLOCK_MANY:
                case TVcsCommand.VCMD_UPDATE:
                case TVcsCommand.VCMD_UPDATE_MANY:
                    return true;
                default:
                    return false;
            }
        }

        protected override bool GetConnectedImpl()
        {
            return connected;
        }

        protected override bool GetUseCommitImpl()
        {
            return true;
        }

        protected override string GetUserNameImpl()
        {
            return userName;
        }

        protected override string GetProjectNameImpl()
        {
            return projectName;
        }

        protected override string GetLocalProjImpl()
        {
            return connectionString.WorkingCopyFullPath;
        }

        protected override string GetAuxProjImpl()
        {
            return connectionString.ExportTo_FullConnectionString(false);
        }

        protected override bool GetCanCacheImpl()
        {
            return true;
        }

        /// <summary>
        /// The stored user name is only returned by GetUserNameImpl; proxy calls use the name that
        /// UpdateCredentials puts on the connection.
        /// </summary>
        protected override void SetUserNameImpl(string value)
        {
            userName = value;
        }

        protected override void SetProjectNameImpl(string value)
        {
            this.projectName = value;
        }

        /// <summary>
        /// A path to an existing file is reduced to its folder, so the working copy is always set
        /// to a directory. A path that does not exist is kept as given.
        /// </summary>
        protected override void SetLocalProjImpl(string value)
        {
            if (File.Exists(value))
            {
                value = Path.GetDirectoryName(value);
            }

            connectionString.WorkingCopyFullPath = value;
        }

        protected override void SetAuxProjImpl(string value)
        {
            connectionString.ImportFrom_FullConnectionString(value);
        }

        /// <summary>
        /// A null path is treated as empty. The vault address and path are joined with exactly one
        /// slash, for example "A/" and "/p" give "A/p". The vault is passed to UpdateCredentials
        /// explicitly, then the checkout runs with error logging and dialogs on.
        /// </summary>
        protected override string CheckoutProjectImpl(IVcsDesignVault designVault, string path, string localPath, string relPath, bool needLocalHistory)
        {
            if (path == null)
            {
                path = string.Empty;
            }

            connectionString.WorkingCopyFullPath = localPath;
            connectionString.ImportFrom_FullConnectionString(designVault.GetRepositoryAddress().TrimEnd('/') + "/" + path.TrimStart('/'));

            UpdateCredentials(connectionString, designVault);
            return DoCheckoutProject(true, true);
        }

        /// <summary>
        /// Before most proxy calls, this copies the user name and password from the given vault, or
        /// from the vault registered for the project URL, onto the connection. When no vault is
        /// found both are set to null, so a proxy call never reuses stale credentials.
        /// </summary>
        private void UpdateCredentials(SVNConnectionString connection, IVcsDesignVault designVault = null)
        {
            var dv = designVault ?? DesignVault();
            if (dv != null)
            {
                connection.UserName = dv.GetUserName();
                connection.Password = dv.GetPassword();
            }
            else
            {
                connection.UserName = null;
                connection.Password = null;
            }
        }

        protected override void InitializeAndAddFilesImpl(TVCSAddFilesSettings settings)
        {
        }

        protected override void LinkLocalFolderImpl(string localFolderFullPath)
        {
        }

        /// <summary>
        /// A separate connection holding only the folder path keeps the project's own connection
        /// unchanged. UpdateCredentials with no vault still looks up the vault by the project's own
        /// URL, not by this folder.
        /// </summary>
        protected override void BringToDateImpl(string localFolderFullPath)
        {
            var connection = new SVNConnectionString();
            connection.WorkingCopyFullPath = localFolderFullPath;
            UpdateCredentials(connection);
            SVNProxy.GetInstance().BringToDate(connection);
        }

        /// <summary>
        /// A temporary connection is pointed at the folder and passed to GetInfoOnWorkingCopy, and
        /// its URL is then read back. The project's own connection is left untouched.
        /// </summary>
        protected override string GetLocationInRepositoryImpl(string fullPath)
        {
            var connection = new SVNConnectionString();
            connection.WorkingCopyFullPath = fullPath;
            UpdateCredentials(connection);
            SVNProxy.GetInstance().GetInfoOnWorkingCopy(connection, null);
            return connection.ExportTo_URL();
        }

        protected override bool CanGetLocationInRepositoryImpl()
        {
            return true;
        }

        /// <summary>
        /// Same checkout as CheckoutProjectImpl but with logging and dialogs off, using the path
        /// and URL already held in the connection.
        /// </summary>
        protected override string CheckoutProjectSilentlyImpl()
        {
            UpdateCredentials(connectionString);
            return DoCheckoutProject(false, false);
        }

        /// <summary>
        /// For repository type 1, the vault address is returned and the path segment is cut out of
        /// the local path to give the clone folder. Otherwise the clone folder is the local path,
        /// and a non-empty path is appended with a ".git" suffix, for example "A" and "p" give
        /// "A/p.git".
        /// </summary>
        string GetFullRepositoryAddress(IVcsDesignVault gitVault, string path, string localPath, out string clonePath)
        {
            path = path.Trim('\\', '/');
            string reositoryAddress = gitVault.GetRepositoryAddress();
            if (gitVault.Internal_GetRepositoryType() == 1)
            {
                clonePath = string.IsNullOrWhiteSpace(path) ? localPath : localPath.Replace(path, "");
                clonePath = clonePath?.Trim()?.Trim('\\');
                return reositoryAddress;
            }
            clonePath = localPath;
            if (!string.IsNullOrEmpty(path))
            {
                reositoryAddress += "/" + path + ".git";
            }
            return reositoryAddress;
        }

        /// <summary>
        /// Only a Git project that implements IGitVcsProject is accepted as a target. Any other
        /// target shows an error dialog and returns without migrating.
        /// </summary>
        protected override void SwitchToImpl(IVcsProject targetVcsProject, string targetRepositoryPath, IStrings filesToMigrate)
        {
            if (DXP.IVcsProjectHelper.ProviderType(targetVcsProject) != TProviderType.ptGIT || !(targetVcsProject is IGitVcsProject))
            {
                MessageBox.ShowError("Target repository type is not supported", "Migration Error");
                return;
            }

            Melnotro.Vcs.SVN.Unicode.Utils.SVNMigrateHelper.Migrate((IGitVcsProject)targetVcsProject, targetRepositoryPath, this.ConnectionString);
        }

        /// <summary>
        /// Walks up from the working-copy path until a folder containing ".svn" is found. For
        /// example, "C:\w\p\sub" with ".svn" in "C:\w" tests sub, then p, then returns "C:\w".
        /// Path.GetDirectoryName returns null above the drive root, which ends the loop with an
        /// empty string, as does a null starting path.
        /// </summary>
        protected override string GetWorkingCopyRootImpl()
        {
            string dir = this.ConnectionString.WorkingCopyFullPath;
            while (dir != null)
            {
                if (Directory.Exists(Path.Combine(dir, ".svn")))
                {
                    return dir;
                }
                else
                {
                    dir = Path.GetDirectoryName(dir);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Files under the root, with ".svn" passed to the helper, are kept only when a status
        /// query returns at least one value. Nothing is added when no working-copy root is found.
        /// </summary>
        protected override void GetAllRepositoryFilesImpl(IVcsFileNames fileNames)
        {
            var root = GetWorkingCopyRootImpl();
            if (!string.IsNullOrEmpty(root))
            {
                foreach (var filename in Utils.SVNMigrateHelper.GetFilesInRepositoryFolder(root, ".svn"))
                {
                    if (this.ConnectionString.SharpSVNProxy.GetStatus(filename, this.ConnectionString.UserName, this.ConnectionString.Password, false).GetValues().Any())
                    {
                        fileNames.Add(filename);
                    }
                }
            }
        }

        /// <summary>
        /// Lists one repository folder, without recursion, into local paths. Nothing is added when
        /// the folder has no repository location. Entries ending in "/" are skipped as subfolders,
        /// and the rest are joined to the local folder, for example "a.PcbDoc" gives
        /// "&lt;folder&gt;\a.PcbDoc".
        /// </summary>
        protected override void ListImpl(string localFolderFullPath, IVcsFileNames fileNames)
        {
            var connection = new SVNConnectionString();
            connection.WorkingCopyFullPath = localFolderFullPath;

            IVcsManager vcsManager = null;
            EDP.RtVcsUtils.GetVCSManager(ref vcsManager);
            var repoAddress = vcsManager.GetLocationInRepository(this, localFolderFullPath);
            if (string.IsNullOrEmpty(repoAddress))
            {
                return;
            }
            connection.ImportFrom_FullConnectionString(repoAddress);

            UpdateCredentials(connection);

            var list = new List<string>();
            SVNProxy.GetInstance().List(connection, repoAddress, list, false);
            foreach (var item in list)
            {
                if (!string.IsNullOrEmpty(item) && !item.EndsWith("/"))
                {
                    fileNames.Add(Path.Combine(localFolderFullPath, item));
                }
            }
        }

        protected override int CleanUpImpl(IVcsFileNames folders)
        {
            UpdateCredentials(connectionString);
            SVNProxy.GetInstance().CleanUp(connectionString, folders);
            return (int)ErrorCodeEnum.VSTAT_OK;
        }

        protected override IDXPProject GetProjectImpl()
        {
            return project;
        }

        protected override void SetProjectImpl(IDXPProject value)
        {
            project = value;
        }

        /// <summary>
        /// The target folder is created first, together with any missing parents.
        /// </summary>
        protected override string ExportImpl(string fileName, string localDirectory)
        {
            Directory.CreateDirectory(localDirectory);
            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance().Export(connectionString, fileName, localDirectory);
        }

        /// <summary>
        /// Returns the address of the vault matched by URL, or an empty string when no vault
        /// matches.
        /// </summary>
        protected override string GetRepositoryRootImpl()
        {
            var designVault = DesignVault();
            if (designVault != null)
            {
                return designVault.GetRepositoryAddress();
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a repository-independent identifier by swapping the repository root in the file
        /// URL for the appended value. For example, url "R/trunk/a.SchDoc" with repo "R" and append
        /// "X" gives "X/trunk/a.SchDoc". If Info fails, the result is an empty string.
        /// </summary>
        protected override string GetFilenameUniqueIDForRepositoryImpl(string filename)
        {
            string url, repo, appendUrl, rev;
            if (!SVNProxy.GetInstance().Info(connectionString, filename, null, out url, out repo, out appendUrl, out rev))
            {
                return string.Empty;
            }
            return url.Replace(repo, appendUrl);
        }

        /// <summary>
        /// The vault is looked up by the connection's current URL, so the result changes whenever
        /// that URL is re-imported.
        /// </summary>
        public override IVcsDesignVault DesignVault()
        {
            var URL = connectionString.ExportTo_URL();
            return SVNPreferences.GetInstance().GetDesignVaultForURL(URL);
        }

        public override TProviderType ProviderType()
        {
            return TProviderType.ptSVNU;
        }

        protected override bool IsThreadSafeImpl()
        {
            return true;
        }

        protected override string DeleteImpl(IVcsFileNames fileNames)
        {
            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance().Delete(connectionString, fileNames);
        }

        protected override string RevertImpl(IVcsFileNames fileNames)
        {
            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance().Revert(connectionString, fileNames, null);
        }

        protected override string RevertToRevisionImpl(string revision)
        {
            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance().RevertToRevision(connectionString, revision);
        }

        protected override bool TestConnectionImpl(bool silentMode)
        {
            UpdateCredentials(connectionString);
            return SVNProxy.GetInstance().TestConnection(connectionString, this.connectionString.WorkingCopyFullPath);
        }

        public SVNConnectionString ConnectionString
        {
            get
            {
                return connectionString;
            }
        }

        /// <summary>
        /// Drops every cached revision entry. Later lookups return null until entries are added
        /// again.
        /// </summary>
        public void Clear()
        {
            fileEditInfoCache.Clear();
        }

        /// <summary>
        /// An empty or null path is ignored. An existing entry for the same path is replaced,
        /// ignoring case, so the latest call wins.
        /// </summary>
        public void Add(string filePath, long localRevision, string localAuthor, DateTime localUtcDateTime, long remoteRevision, string remoteAuthor, DateTime remoteUtcDateTime)
        {
            if (String.IsNullOrEmpty(filePath))
            {
                return;
            }

            var svnFileEditInfo = new SVNFileEditInfo(localRevision, localAuthor, localUtcDateTime, remoteRevision, remoteAuthor, remoteUtcDateTime);
            fileEditInfoCache.AddOrUpdate(filePath, svnFileEditInfo, delegate(string key, SVNFileEditInfo value) { return svnFileEditInfo; });
        }

        /// <summary>
        /// Returns null for an empty name or an uncached file. Otherwise it returns the remote or
        /// local revision, author and time, and flags the entry as the user's revision only when
        /// the local values are chosen.
        /// </summary>
        protected override IVcsRevisionInfo GetLastRevisionFromCacheImpl(String fileName, Boolean useRemoteHistory)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                return null;
            }

            SVNFileEditInfo cacheInfo;
            if (!fileEditInfoCache.TryGetValue(fileName, out cacheInfo))
            {
                return null;
            }

            var revision = useRemoteHistory ? cacheInfo.RemoteRevision : cacheInfo.LocalRevision;
            var author = useRemoteHistory ? cacheInfo.RemoteAuthor : cacheInfo.LocalAuthor;
            var dateTime = useRemoteHistory ? cacheInfo.RemoteDateTime : cacheInfo.LocalDateTime;
            return new VcsRevisionInfo(revision.ToString(), author, String.Empty, dateTime, !useRemoteHistory, String.Empty);
        }

        protected override int PushImpl(string revisionToRevertIfRejected = null)
        {
            return (int)ErrorCodeEnum.VERR_ERROR;
        }

        protected override String CheckoutProjectWithOptionalHistoryImpl(IVcsDesignVault designVault, String path, String localPath, String relPath, Boolean needLocalHistory)
        {
            return String.Empty; // needLocalHistory is ignored by SVN
        }

        protected override void SetConflictResolverCallbackImpl(IVCSResolveConflictCallback resolverCallback)
        {
            // The callback is set on the shared proxy instance, so it affects every later call
            // made through that instance.
            var proxy = SVNProxy.GetInstance();
            proxy.SetConflictResolverCallbackImpl(resolverCallback);
        }

        protected override Boolean SetIsMergedImpl(string argFullPath, string argMergedRevision)
        {
            return false;
        }

        protected override Boolean GetIsMergedImpl(string fullPath)
        {
            return false;
        }
    }
}
