/*
 * Connects an abstract version-control provider to Subversion. Most overrides build an
 * SVNConnectionString from a repository address, optionally joined with a sub-path by
 * GetFullRepositoryPath and given a local working folder, and hand it to the SVNProxy singleton.
 * Options and design vaults are read from and written to the SVNPreferences singleton instead.
 * UpdateWorkingCopyIfNecessary finds which search directory owns a file, then checks out the whole
 * folder, updates one file after asking, or updates a path. Several methods reuse and overwrite
 * one shared connection string, so their results can depend on what an earlier call left in it.
 */
using Melnotro.Vcs.Common.Classes;
using Melnotro.Vcs.SVN.Unicode.UI.Wpf;
using DXP;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Melnotro.Vcs.SVN.Unicode
{
    public class SVNProvider : AbstractVcsProvider, ISVNVcsProvider
    {
        /// <summary>
        /// Created in the constructor and shared by SelectModuleImpl, DownloadImpl, ResolveImpl and
        /// BrowseRepository. Each call overwrites only some of its fields, so any field a method
        /// does not set keeps the value from the previous call.
        /// </summary>
        private SVNConnectionString dummyConnectionString;

        /// <summary>
        /// Splits searchDirectories on ';' and tests each entry in order; the first entry whose
        /// working folder contains or equals fileName wins. Empty entries, such as one left by a
        /// trailing ';', are tested like any other. A null searchDirectories throws at Split. On no
        /// match, both out values stay empty and the method returns false.
        /// </summary>
        private bool GetSVNDirectoriesForFile(IVcsManager vcsManager, string fileName, string searchDirectories,
            string repositoryURL, out string baseWorkingDirectory, out string repositoryDirectory)
        {
            var result = false;
            baseWorkingDirectory = string.Empty;
            repositoryDirectory = string.Empty;

            var splitted = searchDirectories.Split(';');
            foreach (var directory in splitted)
            {
                // The manager's result is a name relative to the working-folder root; it is then
                // rebased onto that root on the next line.
                var curBaseFolder = vcsManager.GetSVNDblibWorkingDirectoryNameFromRepositoryPath(
                    directory, repositoryURL);
                // The working folder is trimmed of any trailing backslash before exactly one is
                // added. For example, "C:\WC\" or "C:\WC" with "lib" both give "C:\WC\lib". The
                // test below ignores case and matches whole folder names only.
                curBaseFolder = vcsManager.GetState_SVNDbLibRepositoryWorkingFolder().TrimEnd('\\') + "\\" + curBaseFolder;
                // For example, with a folder of "C:\WC\lib", the file "c:\wc\lib\a.SchLib" matches
                // by prefix, "C:\WC\lib\" matches by equality, and "C:\WC\library\a" does not
                // match, because of the appended backslash.
                if (fileName.StartsWith(curBaseFolder.TrimEnd('\\') + "\\", StringComparison.OrdinalIgnoreCase)
                    || string.Equals(fileName.TrimEnd('\\'), curBaseFolder.TrimEnd('\\'), StringComparison.OrdinalIgnoreCase))
                {
                    baseWorkingDirectory = curBaseFolder;
                    repositoryDirectory = directory;
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Asks the user before checking out; a "No" returns false without touching the disk. The
        /// checkout is treated as successful when CheckoutProjectSilently returns a null or empty
        /// string.
        /// </summary>
        private bool CheckoutBaseWorkingDirectory(string workingDirectory, string repositoryDirectory)
        {
            var result = false;
            if (!Melnotro.Controls.Wpf.MessageBox.ConfirmNoYes("This action will checkout the repository contents into your working folders.\nDo you wish to continue?",
                "Confirm", null))
                return result;

            // The previous cursor is saved so the finally block can restore it, even if the
            // checkout throws.
            var cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A fresh project is used for each call, rooted at the working folder and pointed
                // at the repository directory.
                var prj = CreateProjectImpl();
                prj.SetLocalProj(workingDirectory);
                prj.SetAuxProj(repositoryDirectory);
                result = string.IsNullOrEmpty(prj.CheckoutProjectSilently());
            }
            finally
            {
                Cursor.Current = cursor;
            }

            return result;
        }

        /// <summary>
        /// Decides from the file's status whether to ask the user, and updates the file only on a
        /// "Yes". A modified file and an out-of-date file each get their own prompt. "Yes" updates
        /// the file and returns true, "Cancel" returns true without updating, and "No" returns
        /// false. A status that holds only vcsNone returns true with no prompt. Any other status
        /// mix returns false.
        /// </summary>
        private bool UpdateIfNecessary_WorkingFile(IVcsManager vcsManager, string workingFile,
            string baseWorkingDirectory, string repositoryDirectory)
        {
            var result = false;
            var reverting = false;

            // check if local file is modified (hopelessly out of date might also be modified but 
            //  it would have no diff)
            var status = vcsManager.GetDocumentStatus(workingFile);
            // Modified is tested before out-of-date, so a file with both statuses gets the "lose
            // your local changes" prompt.
            if (status.ContainsValue(TVCSStatus.vcsModified))
            {
                var r = SVNUtil.ConfirmNoYesCancel(workingFile
                    + "\nis modified locally.\nWould you like to update it from the repository and lose your local changes?");

                if (r == TaskDialogResult.Yes)
                {
                    reverting = true;
                    result = true;
                }
                else if (r == TaskDialogResult.Cancel)
                {
                    reverting = false;
                    result = true;
                }
                else
                {
                    reverting = false;
                    result = false;
                }
            }
            // check if local file is out of date
            else if (status.ContainsValue(TVCSStatus.vcsOutOfDate))
            {
                var r = SVNUtil.ConfirmNoYesCancel(workingFile
                    + "\nis out of date.\nWould you like to update it from the repository?");

                if (r == TaskDialogResult.Yes)
                {
                    reverting = true;
                    result = true;
                }
                else if (r == TaskDialogResult.Cancel)
                {
                    reverting = false;
                    result = true;
                }
                else
                {
                    reverting = false;
                    result = false;
                }
            }
            // check status
            else if (status.GetValues().Length == 1 && status.ContainsValue(TVCSStatus.vcsNone))
            {
                reverting = false;
                result = true;
            }

            // Only a "Yes" answer sets both flags, so it is the only path that continues to the
            // update below.
            if (!(result && reverting))
                return result;

            // get latest version of the file from the repository
            var files = new VcsFileNames();
            files.Add(workingFile);

            var prj = CreateProjectImpl();
            prj.SetLocalProj(baseWorkingDirectory);
            prj.SetAuxProj(repositoryDirectory);
            // The update is rooted at the base working folder, not at the file's own folder, so
            // the project resolves the file within that checkout.
            prj.Update(files, true);

            return result;
        }

        /// <summary>
        /// Updates the given path as part of the checkout rooted at baseWorkingDirectory. It
        /// returns true whatever the outcome of the Update call, so the caller never sees a failure
        /// from this path.
        /// </summary>
        private bool UpdateIfNecessary_WorkingDirectory(string workingDirectory,
            string baseWorkingDirectory, string repositoryDirectory)
        {
            // get latest version of the directory from the repository
            IVcsFileNames paths = new VcsFileNames();
            paths.Add(workingDirectory);

            var prj = CreateProjectImpl();
            prj.SetLocalProj(baseWorkingDirectory);
            prj.SetAuxProj(repositoryDirectory);
            prj.Update(paths, true);

            return true;
        }

        /// <summary>
        /// Joins a repository address and a relative path into one URL. Backslashes in the path
        /// become forward slashes, so "lib\parts" is appended as "lib/parts". A null, empty or
        /// whitespace-only path gives just the address passed through AddSlash. repositoryAddress
        /// must not be null, because Trim is called on it.
        /// </summary>
        private string GetFullRepositoryPath(string repositoryAddress, string relativePath)
        {
            var addr = repositoryAddress.Trim();
            var relPath = relativePath?.Trim();

            if (string.IsNullOrEmpty(relPath))
                return DXP.Utils.AddSlash(addr, '/');

            return DXP.Utils.AddSlash(addr, '/') + relPath.Replace('\\', '/');
        }

        /// <summary>
        /// Parses the full address into a new connection string; the empty working folder given by
        /// default leaves WorkingCopyFullPath blank for operations that only touch the repository.
        /// </summary>
        private SVNConnectionString CreateConnectionString(string repositoryAddress, string workingFolder = "")
        {
            SVNConnectionString result = new SVNConnectionString();
            result.ImportFrom_FullConnectionString(repositoryAddress, "");
            result.WorkingCopyFullPath = workingFolder;

            return result;
        }

        protected override bool GetValidImpl()
        {
            return true;
        }

        protected override IVcsProject CreateProjectImpl()
        {
            return new SVNVcsProject();
        }

        protected override string GetNameImpl()
        {
            return "SVN";
        }

        protected override IOptionsPage GetOptionPageImpl()
        {
            return new OptionsPage(new SVNOptionsForm().GetOptionsForm());
        }

        protected override bool GetAutoConnectImpl()
        {
            return false;
        }

        protected override int CreateRepositoryImpl(ref string repositoryAddress)
        {
            return SVNProxy.GetInstance().CreateRepository(ref repositoryAddress);
        }

        protected override bool CreateRepositorySilentlyImpl(ref string repositoryAddress, bool data)
        {
            return SVNProxy.GetInstance().CreateRepositorySilently(repositoryAddress, data) == string.Empty;
        }

        /// <summary>
        /// The address is written back in the form the connection string exports, and this happens
        /// even when the check fails.
        /// </summary>
        protected override bool CheckRepositoryImpl(ref string repositoryAddress)
        {
            SVNConnectionString conn = CreateConnectionString(repositoryAddress);

            bool result = SVNProxy.GetInstance().CheckRepository(conn, new SvnRunFlags());
            repositoryAddress = conn.ExportTo_FullConnectionString(false);

            return result;
        }

        protected override bool SelectModuleImpl(string auxProject, ref string module)
        {
            // Overwrites the repository fields of the shared connection string with auxProject
            // before the module selection uses it.
            dummyConnectionString.ImportFrom_FullConnectionString(auxProject, "");
            return SVNProxy.GetInstance().SelectModule(dummyConnectionString, ref module);
        }

        /// <summary>
        /// Works on a local copy, so the caller's address changes only when the browse dialog is
        /// confirmed.
        /// </summary>
        protected override bool BrowseRepositoryImpl(ref string repositoryAddress)
        {
            string str = repositoryAddress;
            bool rb = BrowseRepository(ref str, false);
            if (rb)
            {
                repositoryAddress = str;
            }

            return rb;
        }

        protected override IVcsFileNames ListRepositoryImpl(string repositoryAddress, string path, bool recursive)
        {
            IVcsFileNames paths = new VcsFileNames();

            // The path is merged into the address first, so the listing starts at that sub-path.
            // The address is then replaced by the URL form the connection string exports.
            repositoryAddress = GetFullRepositoryPath(repositoryAddress, path);
            SVNConnectionString svnConnection = CreateConnectionString(repositoryAddress);
            repositoryAddress = svnConnection.ExportTo_URL("");

            List<string> sl = new List<string>();
            SVNProxy.GetInstance().List(svnConnection, repositoryAddress, sl, recursive);
            // Empty entries from the proxy are dropped, so the result holds only non-empty names.
            foreach (string s in sl)
            {
                if (!string.IsNullOrEmpty(s))
                    paths.Add(s);
            }

            return paths;
        }

        /// <summary>
        /// Returns 0 whatever the download does. Directory.CreateDirectory does nothing when the
        /// folder already exists, so an existing local folder is fine.
        /// </summary>
        protected override int DownloadImpl(string repositoryAddress, string fileName, string localDirectory)
        {
            fileName = fileName.Replace('\\', '/');

            dummyConnectionString.ImportFrom_FullConnectionString(repositoryAddress, "");
            dummyConnectionString.WorkingCopyFullPath = localDirectory;

            Directory.CreateDirectory(localDirectory);
            SVNProxy.GetInstance().Download(dummyConnectionString, fileName);

            return 0;
        }

        /// <summary>
        /// Returns 0 when the proxy reports success and -15 otherwise; CheckOutImpl and UpdateImpl
        /// use the same pair of codes.
        /// </summary>
        protected override int ShallowCheckOutImpl(string repositoryAddress, string path, string localDirectory)
        {
            int result = -15;

            var conn = CreateConnectionString(GetFullRepositoryPath(repositoryAddress, path), localDirectory);

            Directory.CreateDirectory(localDirectory);
            if (SVNProxy.GetInstance().ShallowCheckOut(conn))
            {
                result = 0;
            }

            return result;
        }

        protected override string CommitImpl(string repositoryAddress, string localDirectory, string comment, IVcsFileNames fileNames)
        {
            var connectionString = CreateConnectionString(repositoryAddress, localDirectory);

            return SVNProxy.GetInstance().Commit(connectionString, comment, fileNames, false);
        }

        /// <summary>
        /// Sets only the working-copy path on the shared connection string; the repository fields
        /// keep whatever the last SelectModuleImpl, DownloadImpl or BrowseRepository call imported.
        /// Returns 0 whatever the resolve does.
        /// </summary>
        protected override int ResolveImpl(string localDirectory, IVcsFileNames fileNames)
        {
            dummyConnectionString.WorkingCopyFullPath = localDirectory;
            SVNProxy.GetInstance().Resolve(dummyConnectionString, fileNames);

            return 0;
        }

        protected override int UpdateImpl(string repositoryAddress, string localDirectory)
        {
            var result = -15;

            var connectionString = CreateConnectionString(repositoryAddress, localDirectory);

            // An empty file list is passed, so the update covers the whole working copy given by
            // localDirectory.
            if (SVNProxy.GetInstance().Update(connectionString, new VcsFileNames(), false, true, true))
            {
                result = 0;
            }
          
            return result;
        }

        protected override string ImportImpl(string repositoryAddress, string path, string localDirectory, string comment)
        {
            var connectionString = CreateConnectionString(
                GetFullRepositoryPath(repositoryAddress, path), localDirectory);

            return SVNProxy.GetInstance().Import(connectionString, localDirectory, comment);
        }

        /// <summary>
        /// ExportImpl is the only one of these operations that passes the ShowDialog run flag; the
        /// others pass no flags or use the proxy's defaults.
        /// </summary>
        protected override string ExportImpl(string repositoryAddress, string path, string localDirectory)
        {
            var connectionString = CreateConnectionString(
                GetFullRepositoryPath(repositoryAddress, path));

            var flags = new SvnRunFlags();
            flags.Add(SvnRunFlag.eSvnRun_ShowDialog);

            return SVNProxy.GetInstance().ExportFolder(connectionString, localDirectory, false, flags);
        }

        /// <summary>
        /// The combined path goes into a local variable passed by ref, so any rewrite of the
        /// address does not reach the caller.
        /// </summary>
        protected override bool RepositoryPathExistsImpl(string repositoryAddress, string path)
        {
            string repositoryPath = GetFullRepositoryPath(repositoryAddress, path);

            return CheckRepository(ref repositoryPath);
        }

        protected override int CheckOutImpl(string repositoryAddress, string path, string localDirectory)
        {
            var result = -15;

            var connectionString = CreateConnectionString(
                GetFullRepositoryPath(repositoryAddress, path), localDirectory);

            Directory.CreateDirectory(localDirectory);
            if (SVNProxy.GetInstance().Checkout(connectionString, false, false))
            {
                result = 0;
            }

            return result;
        }

        protected override string AddFilesImpl(string repositoryAddress, string localDirectory,
            string comment, IVcsFileNames localFilePaths, bool commit)
        {
            var connectionString = CreateConnectionString(repositoryAddress, localDirectory);

            return SVNProxy.GetInstance().AddFiles(connectionString, comment, localFilePaths, commit);
        }

        /// <summary>
        /// An empty list returns an error message before any connection is made. Otherwise each
        /// repository path is expanded to a full URL, so callers pass paths relative to
        /// repositoryAddress.
        /// </summary>
        protected override string DeleteInRepositoryImpl(string repositoryAddress, string comment, IVcsFileNames repositoryPaths)
        {
            if (repositoryPaths.GetCount() == 0)
            {
                return "No files specified";
            }

            var connectionString = CreateConnectionString(repositoryAddress);
           
            var s = new List<string>();
            for (int i = 0, n = repositoryPaths.GetCount(); i < n; i++)
            {
                s.Add(GetFullRepositoryPath(repositoryAddress, repositoryPaths.GetItems(i)));
            }

            return SVNProxy.GetInstance().DeleteInRepository(connectionString, s, comment);          
        }

        protected override string DeleteImpl(string repositoryAddress, IVcsFileNames localPaths)
        {
            var connectionString = CreateConnectionString(repositoryAddress);

            return SVNProxy.GetInstance().Delete(connectionString, localPaths);
        }

        protected override string RevertImpl(string repositoryAddress, IVcsFileNames localPaths)
        {
            var connectionString = CreateConnectionString(repositoryAddress);

            return SVNProxy.GetInstance().Revert(connectionString, localPaths);
        }

        protected override string MoveImpl(string repositoryAddress, string srcPath, string destPath)
        {
            var connectionString = CreateConnectionString(repositoryAddress);

            return SVNProxy.GetInstance().Move(connectionString, srcPath, destPath, false);
        }

        /// <summary>
        /// Checks the project's folder, not the project file itself, for Subversion metadata.
        /// </summary>
        protected override bool IsUnderVersionControlImpl(string projectFullPath)
        {
            return SVNUtil.CheckIfDirIsSVN(Path.GetDirectoryName(projectFullPath));
        }

        protected override void ReloadOptionsImpl()
        {
            SVNPreferences.GetInstance().LoadFromIni();
        }

        protected override void SaveOptionsImpl()
        {
            SVNPreferences.GetInstance().SaveToIni();
        }

        protected override void LoadDesignVaultsFromIniImpl(IOptionsReader reader, string sectionName)
        {
            SVNPreferences.GetInstance().LoadFromIni_DesignVaults(reader, sectionName);
        }

        protected override bool CanCreateDesignVaultImpl()
        {
            return true;
        }

        protected override IVcsDesignVault CreateDesignVaultImpl()
        {
            return new SVNDesignVault();
        }

        protected override IVcsDesignVault AddRegisteredDesignVaultImpl()
        {
            return SVNPreferences.GetInstance().AddDesignVault();
        }

        protected override void ClearRegisteredDesignVaultsImpl()
        {
            SVNPreferences.GetInstance().ClearDesignVaults();
        }

        protected override IVcsDesignVault GetRegisteredDesignVaultImpl(int i)
        {
            // The index is passed straight to the preferences list; it is expected to be below
            // RegisteredDesignVaultCountImpl.
            return SVNPreferences.GetInstance().DesignVault[i];
        }

        protected override int RegisteredDesignVaultCountImpl()
        {
            return SVNPreferences.GetInstance().DesignVaultCount();
        }

        /// <summary>
        /// Reads the working copy's information into an empty connection string, then looks up the
        /// registered design vault by the repository URL found there.
        /// </summary>
        protected override IVcsDesignVault DesignVaultForFolderImpl(string directory)
        {
            var cs = new SVNConnectionString();
            cs.WorkingCopyFullPath = directory;
            SVNProxy.GetInstance().GetInfoOnWorkingCopy(cs);
            string URL = cs.ExportTo_URL("");
            return SVNPreferences.GetInstance().GetDesignVaultForURL(URL);
        }

        [DispId(1184)]
        public object Internal_CreateSVNConnectionString()
        {
            return new SVNConnectionString();
        }

        /// <summary>
        /// Works on a private copy of the caller's connection string, then copies every field back,
        /// even when the check or the form fails, so changes made in the dialog reach the caller.
        /// The argument must implement ISVNConnectionString; otherwise the "as" cast gives null and
        /// the copy throws. directoryInRepository is cleared first and set only when the form
        /// returns true.
        /// </summary>
        [DispId(1185)]
        public bool RunModuleSelectForm(object svnConnectionString, ref string directoryInRepository)
        {
            bool rc = false;
            directoryInRepository = string.Empty;

            SVNConnectionString conn = new SVNConnectionString();
            
            CopyConnectionStringFields(svnConnectionString as ISVNConnectionString, conn);
            if (SVNProxy.GetInstance().CheckRepositoryShowError(conn))
            {
                string repositoryModuleName = string.Empty;
                rc = SVNModuleSelectForm.Run(conn, ref repositoryModuleName);
                if (rc)
                {
                    directoryInRepository = repositoryModuleName;
                }
            }
            CopyConnectionStringFields(conn, svnConnectionString as ISVNConnectionString);

            return rc;
        }

        /// <summary>
        /// Returns false when no VCS manager is available or no search directory owns the file. If
        /// the base working folder is missing, the result comes from a full checkout. Otherwise a
        /// file found in the folder branch is updated on its own after a prompt, and anything else
        /// is updated as a path.
        /// </summary>
        [DispId(1186)]
        public bool UpdateWorkingCopyIfNecessary(string fileName,
            string searchDirectories, string repositoryURL)
        {
            IVcsManager vcsManager = null;
            if (!EDP.RtVcsUtils.GetVCSManager(ref vcsManager))
            {
                return false;
            }

            string baseWorkingDirectory = string.Empty;
            string repositoryDirectory = string.Empty;
            if (!GetSVNDirectoriesForFile(vcsManager, fileName, searchDirectories, repositoryURL,
                out baseWorkingDirectory, out repositoryDirectory))
            {
                return false;
            }

            var actualName = string.Empty;
            if (!Directory.Exists(baseWorkingDirectory))
            {
                return CheckoutBaseWorkingDirectory(baseWorkingDirectory, repositoryDirectory);
            }
            // Try folders in the branch, because file could have changed case
            else if (SVNUtil.FindFileInFolderBranch_ReturnStoredName(Path.GetFileName(fileName),
                Path.GetDirectoryName(fileName), ref actualName))
            {
                // It is a file
                return UpdateIfNecessary_WorkingFile(vcsManager, actualName,
                    baseWorkingDirectory, repositoryDirectory);
            }
            else
            {
                // It is a file or a directory, doesn't matter
                return UpdateIfNecessary_WorkingDirectory(fileName,
                    baseWorkingDirectory, repositoryDirectory);
            }
        }

        protected override string GetMetadataPathImpl()
        {
            return ".svn";
        }

        /// <summary>
        /// Copies all eight connection fields from source to target; neither argument may be null.
        /// </summary>
        protected void CopyConnectionStringFields(ISVNConnectionString source, ISVNConnectionString target)
        {
            target.SetState_UserName(source.GetState_UserName());
            target.SetState_Password(source.GetState_Password());
            target.SetState_Method(source.GetState_Method());
            target.SetState_NetworkRepository_Server(source.GetState_NetworkRepository_Server());
            target.SetState_NetworkRepository_Port(source.GetState_NetworkRepository_Port());
            target.SetState_FileRepository_Location(source.GetState_FileRepository_Location());
            target.SetState_SubDirectoryInRepository(source.GetState_SubDirectoryInRepository());
            target.SetState_WorkingCopyFullPath(source.GetState_WorkingCopyFullPath());
        }

        protected override bool SupportsServiceImpl(string argServiceName)
        {
            // The extra service name is compared case-sensitively, so only the exact string
            // "SVNVcsProvider" is matched.
            return base.SupportsServiceImpl(argServiceName) || argServiceName == "SVNVcsProvider";
        }

        /// <summary>
        /// The shared connection string must exist before any method that reuses it is called.
        /// </summary>
        public SVNProvider() : base()
        {
            dummyConnectionString = new SVNConnectionString();
        }

        /// <summary>
        /// Loads the address into the shared connection string and opens the setup form;
        /// hideSubFolder is passed to that form. Only a confirmed form replaces the address, with
        /// the URL the connection string exports, so on cancel the caller's value is left as it
        /// was.
        /// </summary>
        public bool BrowseRepository(ref string repositoryAddress, bool hideSubFolder)
        {
            dummyConnectionString.ImportFrom_FullConnectionString(repositoryAddress, "");
            bool rb = SVNConnectionSetupForm.Run(dummyConnectionString, hideSubFolder);
            if (rb)
            {
                repositoryAddress = dummyConnectionString.ExportTo_URL("");
            }
            
            return rb;
        }

        /// <summary>
        /// Returns the proxy's message unchanged. CreateRepositorySilentlyImpl reads an empty
        /// string from the same call as success.
        /// </summary>
        public string CommitCreationOfDesignVault(string repositoryAddress)
        {
            return SVNProxy.GetInstance().CreateRepositorySilently(repositoryAddress, false);
        }
    }
}
