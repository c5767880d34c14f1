/*
 * Implements the Git design vault that the host talks to through COM, storing one working-copy
 * path per repository address in the settings service and one set of credentials per address in
 * the credentials service. EnsureSettingsIsSet fills in Auth and the default working copy. It runs
 * before status checks, initialization and the settings dialog, so each of them sees the stored
 * values. ImportImpl fetches the project, filters its files and pushes them with a .gitignore
 * through the Git service, and it reverts the files if the push fails. The working-copy chooser
 * dialogs feed GetPropertyValue, and each path the user picks is saved under the current
 * RepositoryAddress.
 */
using System.IO;
using Melnotro.Vcs.Git.Contracts;
using Melnotro.Vcs.Git.Contracts.Extensions;
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Git.Contracts.Interfaces.Dialogs;
using Melnotro.Vcs.Git.Contracts.Interfaces.Services;
using Melnotro.Vcs.Git.Contracts.Models;
using Melnotro.Vcs.Common.Classes;
using Melnotro.Vcs.Git.Extensions;
using Melnotro.Vcs.Git.Properties;
using Melnotro.Vcs.Git.UI.View;
using Melnotro.Vcs.Git.Services;
using DXP;
using System.Runtime.InteropServices;

namespace Melnotro.Vcs.Git.Implementation
{
    /// <summary>
    /// AutoDispatch exposes the public members to late-bound COM callers, and the DispId attributes
    /// below pin the dispatch ids of the two property methods.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class GitDesignVault : AbstractVcsDesignVault, IGitDesignVault
    {
        private const string GitIgnoreFileName = ".gitignore";
        /// <summary>
        /// nameof resolves to "WorkingCopyPath", which callers must send as the property name
        /// (matched case-insensitively).
        /// </summary>
        private const string PropertyNameWorkingCopyPath = nameof(VaultSettings.WorkingCopyPath);

        private readonly IUIFactory uiFactory;
        private readonly IGitService gitService;
        private readonly IGitVcsFileNamesFactory vcsFileNamesFactory;
        private readonly IFileSystemDialog fileSystemDialog;
        private readonly ICredentialsService credentialsService;
        private readonly ISettingsService settingsService;
        private readonly UserIdentityService userIdentityService;

        /// <summary>
        /// Null until EnsureSettingsIsSet, RunPropertiesFormImpl or CommitCreationImpl assigns it;
        /// GetStatus reports "please sign in" for a standard repository while it is still null.
        /// </summary>
        public AuthSettings Auth { get; set; }

        public GitDesignVault(
            IUIFactory uiFactory,
            IGitService gitService,
            IGitVcsFileNamesFactory vcsFileNamesFactory,
            IFileSystemDialog fileSystemDialog,
            ICredentialsService credentialsService,
            ISettingsService settingsService,
            UserIdentityService userIdentityService)
                : base(TProviderType.ePROVIDER_Git)
        {
            this.uiFactory = uiFactory;
            this.gitService = gitService;
            this.vcsFileNamesFactory = vcsFileNamesFactory;
            this.fileSystemDialog = fileSystemDialog;
            this.credentialsService = credentialsService;
            this.settingsService = settingsService;
            this.userIdentityService = userIdentityService;
        }

        [DispId(5482)]
        public string GetPropertyValue(string argPropertyName, string argMode)
        {
            if (string.Equals(argPropertyName, PropertyNameWorkingCopyPath, StringComparison.OrdinalIgnoreCase))
            {
                if (string.Equals(argMode, "viaUI", StringComparison.OrdinalIgnoreCase))
                {
                    return ChooseAndSaveWorkingCopyPath();
                }

                var workingCopyPath = settingsService.GetWorkingCopyPath(RepositoryAddress);
                if (string.IsNullOrEmpty(workingCopyPath) &&
                    string.Equals(argMode, "ui", StringComparison.OrdinalIgnoreCase))
                {
                    workingCopyPath = ChooseAndSaveWorkingCopyPath();
                }

                return workingCopyPath;
            }

            if (string.Equals(argPropertyName, "Status", StringComparison.OrdinalIgnoreCase) &&
                string.Equals(argMode, "nonUI", StringComparison.OrdinalIgnoreCase))
            {
                return GetStatus(true);
            }

            return null;
        }

        [DispId(5483)]
        public void SetPropertyValue(string argPropertyName, string argPropertyValue, string argMode)
        {
            if (string.Equals(argPropertyName, PropertyNameWorkingCopyPath, StringComparison.OrdinalIgnoreCase) &&
                !string.IsNullOrEmpty(argPropertyValue))
            {
                SetDefaultWorkingCopy(argPropertyValue);
                settingsService.SaveWorkingCopyPath(RepositoryAddress, argPropertyValue);
            }
        }

        protected override string GetDefaultWorkingCopyImpl()
        {
            // A path stored for this address wins over the base class default, which is only used
            // when nothing has been saved.
            var localPath = settingsService.GetWorkingCopyPath(RepositoryAddress);
            if (string.IsNullOrEmpty(localPath))
            {
                return base.GetDefaultWorkingCopyImpl();
            }

            return localPath;
        }

        protected override bool SupportsServiceImpl(string argServiceName)
        {
            // Unlike the property names above, this service name is compared ordinally and
            // case-sensitively.
            if (string.Equals(argServiceName, "VcsDesignVault2"))
            {
                return true;
            }

            return base.SupportsServiceImpl(argServiceName);
        }

        /// <summary>
        /// Returns an empty string on success and a user-facing message on failure; non-Git
        /// projects are refused before anything is touched.
        /// </summary>
        protected override string ImportImpl(IVcsProject vcsProject, string path, string localPath, IVcsFileNames fileNames, string comment)
        {
            if (vcsProject is not IGitVcsProject)
            {
                return Resources.Git_CantImportNonGitProjectIntoGitDesignVault;
            }

            var remotePath = GetRemotePath(vcsProject);
            // Credentials are stored under the computed remote path before the push, so the Git
            // service can look them up for that exact address.
            credentialsService.SaveAuth(remotePath, Auth);
            if (string.IsNullOrEmpty(vcsProject.GetRepositoryRoot()))
            {
                vcsProject.SetAuxProj(remotePath);
            }

            var items = fileNames.ToList(null);

            var project = vcsProject as IVcsProject3;
            // The project is fetched before local statuses are read, and files whose status
            // includes ePROP_Unknown are left out of the import.
            project.Fetch();
            var files = items.Where(f => !vcsProject.GetLocalStatus(f).ContainsValue(TVCSStatus.ePROP_Unknown)).ToList();

            // The .gitignore path is added even when AddIgnoreFile could not copy a template,
            // because that method returns the target path either way.
            files.Add(AddIgnoreFile(localPath));
            var result = gitService.ImportFiles(remotePath, localPath, files);

            if (!result.IsSuccess)
            {
                // The revert covers every original item, including files filtered out above; if it
                // also fails, both error messages are combined into one.
                var revertResult = gitService.Revert(vcsFileNamesFactory.CreateFromFileNames(items), null);
                if (!revertResult.IsSuccess)
                {
                    return string.Format(Resources.Git_RepositoryFolderFailedToRevertInGitRepository, result.Message, revertResult.Message);
                }
                return result.Message;
            }

            return string.Empty;
        }

        /// <summary>
        /// Never overwrites an existing .gitignore; it copies one from the directory of this
        /// assembly only when a template exists there, and returns the target path either way.
        /// </summary>
        private string AddIgnoreFile(string localPath)
        {
            string ignoreFile = Path.Combine(localPath, GitIgnoreFileName);
            if (!File.Exists(ignoreFile))
            {
                // Try to copy Ignore file
                string assemblyPath = GetType().Assembly.Location;
                // Location is empty for assemblies loaded from a byte array, and in that case no
                // copy is attempted.
                if (!string.IsNullOrEmpty(assemblyPath))
                {
                    var ignoreFileSource = Path.Combine(Path.GetDirectoryName(assemblyPath), GitIgnoreFileName);
                    if (File.Exists(ignoreFileSource))
                    {
                        File.Copy(ignoreFileSource, ignoreFile);
                    }
                }
            }

            return ignoreFile;
        }

        private string GetRemotePath(IVcsProject vcsProject)
        {
            if (GetRepositoryTypeImpl().Equals(TRepositoryType.eREPO_Internal))
            {
                return RepositoryAddress;
            }

            var guid = vcsProject.GetProject().DM_ManagedProjectGUID();
            return RepositoryAddress + "/" + guid + ".git";
        }

        protected override void InitializeImpl(IVcsProject vcsProject, string path, string localPath)
        {
            // Only Git projects trigger loading of auth and working-copy settings; other projects
            // leave the vault untouched.
            if (vcsProject is not IGitVcsProject)
            {
                return;
            }
            EnsureSettingsIsSet();
        }

        protected override bool RunPropertiesFormImpl(IVcsFileNames existingNames, bool createNew)
        {
            // Creating a new vault runs the repository dialog and creates the repository with the
            // user's identity; the vault's name, working copy and address change only if creation
            // succeeds, so a cancelled dialog (null) or a failure returns false with nothing
            // changed.
            if (createNew)
            {
                var settings = uiFactory.CreateGitRepositoryDialog(existingNames, this);
                if (settings != null)
                {
                    var identity = userIdentityService.GetMelnotroIdentity();
                    var result = gitService.Create(settings, identity);
                    if (result.IsSuccess)
                    {
                        Name = settings.VaultName;
                        DefaultWorkingCopy = settings.DefaultWorkingCopy;
                        RepositoryAddress = settings.RepositoryLocation;
                        return true;
                    }
                }

                return false;
            }

            // Settings are loaded first so the dialog opens with the current Auth and working
            // copy.
            EnsureSettingsIsSet();
            VaultSettings newSettings = uiFactory.ShowVaultSettings(existingNames, this);
            if (newSettings == null)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(newSettings.WorkingCopyPath))
            {
                SetDefaultWorkingCopy(newSettings.WorkingCopyPath);
                // The path is saved under the new remote path from the dialog rather than the old
                // RepositoryAddress, so it follows an edited address.
                settingsService.SaveWorkingCopyPath(newSettings.RemotePath, newSettings.WorkingCopyPath);
            }

            SetName(newSettings.Name);
            RepositoryAddress = newSettings.RemotePath;
            // Auth is rebuilt from the dialog's choices but not written to the credentials service
            // here.
            Auth = new AuthSettings
            {
                Method = newSettings.Auth,
                BasicSettings = newSettings.BasicAuth,
                SshSettings = newSettings.SshAuth
            };

            return true;
        }

        protected override string StatusImpl()
        {
            return GetStatus(false);
        }

        /// <summary>
        /// A standard repository is checked only locally (is Auth present), with no network access;
        /// every other type runs a connection test, and silentMode is passed through so the service
        /// can suppress UI.
        /// </summary>
        private string GetStatus(bool silentMode)
        {
            EnsureSettingsIsSet();

            if (GetRepositoryTypeImpl() == TRepositoryType.eREPO_Standard)
            {
                if (Auth == null)
                {
                    return Resources.Git_PleaseSignIn;
                }

                return string.Empty;
            }

            var result = gitService.GetTestConnectionResult(Auth, RepositoryAddress, silentMode, null);
            return result.Message;
        }

        protected override string CommitCreationImpl()
        {
            // The same address serves as both repository location and default working copy for a
            // silently created repository.
            var address = GetRepositoryAddress();

            var settings = new RepositorySettings
            {
                RepositoryLocation = address,
                DefaultWorkingCopy = address
            };

            var identity = userIdentityService.GetMelnotroIdentity();

            var result = gitService.CreateSilently(settings, identity);
            if (!result.IsSuccess)
            {
                return result.Message;
            }

            // After success, Auth is reset to a new default object, which also keeps
            // EnsureSettingsIsSet from reloading stored credentials later.
            Auth = new AuthSettings();

            return string.Empty;
        }

        /// <summary>
        /// Creates or loads Auth only when it is null, so repeated calls keep what is already set.
        /// The stored working copy, however, is reapplied on every call whenever one exists.
        /// </summary>
        private void EnsureSettingsIsSet()
        {
            if (Auth == null)
            {
                if (GetRepositoryTypeImpl() == TRepositoryType.eREPO_Standard)
                {
                    Auth = new AuthSettings();
                    // A standard repository created by importing existing sources defaults to SSH,
                    // and every other creation kind defaults to Basic; the default is saved at
                    // once under RepositoryAddress.
                    if (GetCreateKindKindImpl() == TCreateKind.ckImportFromExistingSource)
                    {
                        Auth.Method = AuthMethod.SSH;
                    }
                    else
                    {
                        Auth.Method = AuthMethod.Basic;
                    }

                    credentialsService.SaveAuth(RepositoryAddress, Auth);
                }
                else
                {
                    Auth = credentialsService.GetAuth(RepositoryAddress);
                }
            }

            var workingCopyPath = settingsService.GetWorkingCopyPath(RepositoryAddress);
            if (!string.IsNullOrEmpty(workingCopyPath))
            {
                DefaultWorkingCopy = workingCopyPath;
            }
        }


        /// <summary>
        /// Maps the three task-dialog choices to an existing folder, a custom folder or the
        /// computed default; any other result, such as closing the dialog, yields null.
        /// </summary>
        private string ChooseWorkingCopyPath()
        {
            string path = null;

            var result = Utils.RunTaskDialog("Repository Location",
                $"Choose location for the repository '{GetRepositoryAddressOnly()}'",
                new List<string>
                {
                $"Choose existing location\\nThe repository is located in the directory",
                $"Choose custom location\\nThe repository will be cloned to the chosen directory",
                $"Choose default location\\nThe repository will be cloned to the directory '{GetDefaultWorkingCopyPath()}'"
                },
                TaskDialogIcon.Question);

            switch (result)
            {
                case TaskDialogResult.First:
                    path = ChooseExitingLocation();
                    break;

                case TaskDialogResult.Second:

                    path = ChooseLocation();
                    break;

                case TaskDialogResult.Third:
                    path = GetDefaultWorkingCopyPath();
                    break;
            }

            return path;
        }

        private string ChooseLocation()
        {
            // A cancelled directory dialog returns null, and an empty folder is accepted as is.
            if (fileSystemDialog.ChooseDirectory("Choose directory", null, out var path))
            {
                if (!string.IsNullOrEmpty(path) && !IsDirectoryEmpty(path))
                {
                    var result = Utils.RunTaskDialog("Repository Location",
                        $"The directory {path} is not empty '{GetRepositoryAddressOnly()}'",
                        new List<string> { $"Continue\\nThe repository will be cloned to {path}" },
                        icon: TaskDialogIcon.Question);

                    switch (result)
                    {
                        case TaskDialogResult.First:
                            return ChooseExitingLocation();

                        default:
                            return null;
                    }
                }
                return path;
            }
            return null;
        }

        /// <summary>
        /// Enumeration is lazy and stops at the first entry, so a large directory is not listed in
        /// full; a missing directory makes EnumerateFileSystemEntries throw.
        /// </summary>
        private bool IsDirectoryEmpty(string path)
        {
            using (var items = Directory.EnumerateFileSystemEntries(path).GetEnumerator())
            {
                return !items.MoveNext();
            }
        }

        /// <summary>
        /// A folder is accepted only when its Git remote equals this vault's address ignoring case;
        /// otherwise the user may pick again, and each retry is a nested recursive call until a
        /// match or a cancel.
        /// </summary>
        private string ChooseExitingLocation()
        {
            if (fileSystemDialog.ChooseDirectory("Choose existing directory", null, out var path))
            {
                if (string.Equals(GetRemoteAddresByPath(path, out var relativePath), GetRepositoryAddressOnly(), StringComparison.OrdinalIgnoreCase))
                {
                    return path;
                }

                var result = Utils.RunTaskDialog("Repository Location",
                    $"The directory {path} does not contain the repository '{GetRepositoryAddressOnly()}'",
                    new List<string> { $"Choose other location\\nThe repository is located in the directory" },
                    icon: TaskDialogIcon.Question);

                switch (result)
                {
                    case TaskDialogResult.First:
                        return ChooseExitingLocation();

                    default:
                        return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Asks the Git service for the folder's remote address and, through the out parameter, the
        /// folder's location inside its repository.
        /// </summary>
        private string GetRemoteAddresByPath(string path, out string relativaPath)
        {
            relativaPath = gitService.GetLocationInRepository(path);
            return gitService.GetAddressByPath(path);
        }

        private string GetDefaultWorkingCopyPath()
        {
            // The default clone target is the base working-copy root plus a folder name built from
            // the repository address.
            var name = GetRepositoryName();
            return Path.Combine(GetDefaultWorkingCopy(), name);
        }

        private string GetRepositoryName()
        {
            var raw = GetRepositoryAddressOnly(); // address like "https://host/path/repo.git" or without .git
            if (!string.IsNullOrEmpty(raw))
            {
                try
                {
                    var uri = new Uri(raw);
                    var sb = new System.Text.StringBuilder();

                    // Append host first
                    sb.Append(uri.Host);
                    foreach (var seg in uri.Segments)
                    {
                        // Segments keep their trailing slash, and the root segment "/" trims to
                        // empty and is skipped.
                        var p = seg.Trim('\\').Trim('/');
                        if (!string.IsNullOrWhiteSpace(p))
                        {
                            // The length check stops a leading dot when the host is empty.
                            if (sb.Length > 0) 
                                sb.Append(".");
                            sb.Append(p);
                        }
                    }

                    return sb.ToString();
                }
                catch
                {
                    // fall through to default
                }
            }

            // Fallback to original vault name if parsing fails
            return GetName();
        }

        /// <summary>
        /// Only a non-empty choice is applied and saved under RepositoryAddress; a cancel returns
        /// null and leaves stored settings unchanged.
        /// </summary>
        private string ChooseAndSaveWorkingCopyPath()
        {
            var workingCopyPath = ChooseWorkingCopyPath();
            if (!string.IsNullOrEmpty(workingCopyPath))
            {
                this.SetDefaultWorkingCopy(workingCopyPath);
                settingsService.SaveWorkingCopyPath(RepositoryAddress, workingCopyPath);
            }
            return workingCopyPath;
        }

        #region IGitDesignVault implementation

        /// <summary>
        /// These explicit interface members forward to the base class properties, and Name is
        /// read-only through the interface.
        /// </summary>
        string IGitDesignVault.Name => base.Name;

        string IGitDesignVault.RepositoryAddress
        {
			get => base.RepositoryAddress;
            set => base.RepositoryAddress = value;
        }

        string IGitDesignVault.DefaultWorkingCopy 
        { 
            get => base.DefaultWorkingCopy;
            set => base.DefaultWorkingCopy = value;
        }


        #endregion IGitDesignVault implementation
    }
}
