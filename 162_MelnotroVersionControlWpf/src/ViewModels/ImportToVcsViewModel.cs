/*
 * Backs the dialog where the user picks a design vault and a server folder to put a project under
 * version control. Selecting a vault runs Refresh, which lists the repository, builds a folder
 * tree under one root item named after the vault path, selects that root and sets AllowProceed
 * from a check of the vault's URL scheme. Selecting a folder lists that folder's children once, on
 * first selection. The OK, Cancel and other commands end by setting DialogResult, which reports
 * each change to the host through OnDialogResultSet. For managed vaults the project may instead be
 * handed to ImportToVcsHelper.MakeAvailableOnline, and the dialog closes with false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Dxp.Classes.Wpf;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.Tree;
using Melnotro.VersionControl.Contracts.Interfaces.ViewModels;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Tree;
using Melnotro.VersionControl.Wpf.Properties;
using DXP;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using Rt_EDMS;

namespace Melnotro.VersionControl.Wpf.ViewModels
{
    public partial class ImportToVcsViewModel : NotifyPropertyChangedBase, IImportToVcsViewModel, IDialogViewModel
    {
        /// <summary>
        /// Scheme names matched case-insensitively by CheckSupportedExternalVcsProtocol; joined
        /// with slashes, they also appear in the warning shown for an unsupported scheme.
        /// </summary>
        private static readonly string[] supportedVCSProtocols = new[] { "HTTP", "HTTPS", "FILE", "SVN", "SVN+SSH" };
        private readonly ITreeBuilderService<TreeItem> treeBuilderService;
        private readonly IClient client;
        private readonly IVcsPreferences vcsPreferences;
        private readonly IVcsProviderManager vcsProviderManager;
        private readonly IFileSystemService fileSystemService;
        private bool? dialogResult;
        private RepositoryInfo selectedDesignVault;
        private TreeItem selectedFolder;
        private bool isInEditMode;
        private TreeItem focusedFolder;
        /// <summary>
        /// Filter flags read by HasAccessToVault and changed together through SetDesignVaultFilter;
        /// auto external vaults start out allowed and internal vaults start out excluded.
        /// </summary>
        private bool allowInternalVaults;
        private bool allowAutoExternalVaults = true;
        private bool allowChangeVault = true;

        private const string UsingVersionControlSettingName = "UsingVersionControl";
        private const string A365LearnMoreUrl = "https://www.vendor.example/cloud-storage";

        private static TProviderType[] allProviderTypes = Enum.GetValues(typeof(TProviderType)) as TProviderType[];

        public event EventHandler<WpfServerDialogResultArgs> OnDialogResultSet;

        /// <summary>
        /// Flag indicates that project/file is in "Edit" mode to allow renaming.
        /// </summary>
        public bool IsInEditMode
        {
            get => isInEditMode;
            set => Set(ref isInEditMode, value);
        }

        /// <summary>
        /// Gets/sets selected folder in "Select server folder" tree control.
        /// </summary>
        public TreeItem SelectedFolder
        {
            get => selectedFolder;
            set
            {
                // Set returns false for an unchanged value, so selecting the same folder again
                // triggers no listing, refresh or end of edit mode.
                if (!Set(ref selectedFolder, value))
                {
                    return;
                }

                // Children are loaded lazily: only a folder without children that is not yet
                // linked is listed on the server, and IsLinked is then set so an empty folder is
                // not listed again on each selection.
                if (selectedFolder != null && !selectedFolder.ChildItems.Any() && !selectedFolder.IsLinked)
                {
                    var vaultContent = SelectedDesignVault.GetProvider().ListRepository(SelectedDesignVault.FullPath, selectedFolder.FullPath, false);

                    // Each listed item is cut to its directory part; top-level items give an empty
                    // directory and are dropped, and duplicates collapse, so a/x.txt and a/y.txt
                    // yield the single folder a.
                    var folders = Enumerable.Range(0, vaultContent.GetCount())
                        .Select(i => Path.GetDirectoryName(vaultContent.GetItems(i)))
                        .Where(folder => !string.IsNullOrEmpty(folder))
                        .Distinct();

                    // The folder paths are built into tree items with the selected folder's full
                    // path as the base, then appended as its children.
                    var childFolders = treeBuilderService.BuildTree(folders, selectedFolder.FullPath);
                    foreach (var childFolder in childFolders)
                    {
                        selectedFolder.ChildItems.Add(childFolder);
                    }

                    selectedFolder.IsLinked = true;
                    selectedFolder.IsExpanded = true;
                }

                // IsReadOnly depends on the new selection's IsNew flag, so the bindings and the OK
                // command are refreshed, and any rename in progress ends here.
                OnPropertyChanged(nameof(IsReadOnly));
                OnPropertyChanged(nameof(IsAllowEditing));
                IsInEditMode = false;
                ((RelayCommand<object>)OKCommand).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Only folders created in this dialog (IsNew) can be edited; with no selection this is
        /// false, so editing counts as allowed.
        /// </summary>
        public bool IsReadOnly => SelectedFolder != null && !SelectedFolder.IsNew;

        public bool IsAllowEditing => !IsReadOnly;

        public TreeItem FocusedFolder
        {
            get => focusedFolder;
            set => Set(ref focusedFolder, value);
        }

        public bool? DialogResult
        {
            get => dialogResult;
            set
            {
                if (Set(ref dialogResult, value))
                {
                    OnDialogResultSet(this, new WpfServerDialogResultArgs(value));
                }
            }
        }

        public ObservableCollection<TreeItem> DesignRepositoryFolders { get; set; } = new ObservableCollection<TreeItem>();

        public ObservableCollection<RepositoryInfo> DesignVaults { get; set; } = new ObservableCollection<RepositoryInfo>();

        /// <summary>
        /// Gets/sets selected vault in "Selected design vault" control.
        /// </summary>
        public RepositoryInfo SelectedDesignVault
        {
            get => selectedDesignVault;
            set
            {
                // A new vault rebuilds the whole folder tree; assigning the same vault again does
                // nothing.
                if (Set(ref selectedDesignVault, value))
                {
                    Refresh();
                }
            }
        }

        public ICommand OKCommand { get; protected set; }

        public ICommand CancelCommand { get; protected set; }

        public ICommand ShowPreferencesCommand { get; protected set; }

        public ICommand CreateNewFolderCommand { get; protected set; }

        public ICommand ActivateWorkspaceCommand { get; protected set; }

        public ICommand EnableVersionControlCommand { get; protected set; }

        public ICommand LearnMoreCommand { get; protected set; }

        /// <summary>
        /// Gets flag indicating workspaces are registered.
        /// </summary>
        public bool HasWorkspaces => DXP.Edms.GetAfsManager()?.GetWorkspaces()?.GetEnumerable<IEDMS_UserWorkspaceInfo>().Any() ?? false;

        /// <summary>
        /// Gets flag indicating whether any vaults presents.
        /// </summary>
        public bool IsAnyVaultPresents => DesignVaults.Any() || HasWorkspaces;

        /// <summary>
        /// Gets flag indicating whether any external vaults presents.
        /// </summary>
        public bool IsAnyExternalVaultPresents => DesignVaults.Any(v => !v.IsManaged);

        public IEDMS_Vault CurrentVault => DXP.Edms.GetDxpServerManager()?.GetEnterpriseVault();

        public bool IsConnected => CurrentVault != null;

        /// <summary>
        /// True only when connected and the AFS manager reports the current vault is not a
        /// workspace; a missing AFS manager gives null, which does not equal false, so the result
        /// is then false.
        /// </summary>
        public bool IsOnPrem => IsConnected && DXP.Edms.GetAfsManager()?.IsWorkspace(CurrentVault) == false;

        /// <summary>
        /// Requires the product info entry UI/Melnotro365 to exist and parse as true; a missing or
        /// unparsable value disables the feature.
        /// </summary>
        public bool IsMelnotro365Supported => DXP.GlobalVars.Client.ProductInfo().TryGetValue("UI", "Melnotro365", out string melnotro365) && bool.TryParse(melnotro365, out bool value) && value;

        /// <summary>
        /// Holds whenever the product supports the feature and the connection is not on-premises,
        /// which includes being disconnected.
        /// </summary>
        public bool IsA365PromoPossible => IsMelnotro365Supported && !IsOnPrem;

        public bool IsSelectedDesignVaultInternal => SelectedDesignVault?.IsManaged ?? false;

        public bool IsWorkspacesPresent { get; set; }

        public string ProjectFullPath { get; set; }

        public bool IsProjectSimpleSync { get; set; }

        public string ProjectName { get; set; }

        public bool AllowChangeVault
        {
            get => allowChangeVault;
            set => Set(ref allowChangeVault, value);
        }

        public bool AllowProceed { get; set; }

        /// <summary>
        /// The single root item built by Refresh; null until a vault backed by a repository has
        /// been selected.
        /// </summary>
        protected TreeItem Root => DesignRepositoryFolders.FirstOrDefault();

        public ImportToVcsViewModel(IClient client, ITreeBuilderService<TreeItem> treeBuilderService, IVcsPreferences vcsPreferences,
            IVcsProviderManager vcsProviderManager, IFileSystemService fileSystemService)
        {
            this.treeBuilderService = treeBuilderService;
            this.client = client;
            this.vcsPreferences = vcsPreferences;
            this.vcsProviderManager = vcsProviderManager;
            this.fileSystemService = fileSystemService;
            // Commands are created first because Refresh and the SelectedFolder setter cast
            // OKCommand and raise CanExecuteChanged on it.
            InitializeCommands();
            FillDesignVaults();
        }

        public string GetSelectedPath()
        {
            // Full paths are recomputed from the root before one is read, so renamed new folders
            // are reflected.
            Root.UpdateFullPath(true);

            // Strips the root name (the vault path) and leading separators to give a path relative
            // to the vault; for a folder whose full path is C:\Vault\Proj\Sub under root C:\Vault
            // the result is Proj\Sub. No selection throws InvalidOperationException.
            return SelectedFolder?.FullPath?.Substring(Root.Name.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                ?? throw new InvalidOperationException("Folder is not selected");
        }

        public void SetSelectedPath(string path, bool createNewFolder)
        {
            if (path is null)
            {
                return;
            }

            var parentFolder = DesignRepositoryFolders.FirstOrDefault();
            if (parentFolder is null)
            {
                return;
            }

            var parts = path.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            // With createNewFolder the last segment is dropped; the folder created at the end is
            // named by GetSuggestedName, not after that segment. For example A/B selects A and
            // then adds a new folder under it.
            if (createNewFolder && parts.Length > 0)
            {
                parts = parts.Take(parts.Length - 1).ToArray();
            }

            foreach (var directory in parts)
            {
                parentFolder.IsExpanded = true;
                // Segments are matched to existing children by exact, case-sensitive name; a
                // missing segment is created as a new folder, so the path is always reached.
                parentFolder = parentFolder.ChildItems.FirstOrDefault(item => directory.Equals(item.Name)) ?? CreateChildFolder(parentFolder, directory);
            }

            // Goes through the SelectedFolder setter, which may list the folder on the server if
            // it has not been linked yet.
            SelectedFolder = parentFolder;
            FocusedFolder = parentFolder;

            if (createNewFolder)
            {
                CreateProjectFolder();
            }
        }

        public void SetSelectedRepository(RepositoryInfo repository)
        {
            // Vaults are matched by full path ignoring case; an unknown repository is appended to
            // the list so it can still be selected.
            var result = DesignVaults.FirstOrDefault(r => r.FullPath.Equals(repository.FullPath, StringComparison.OrdinalIgnoreCase));
            if (result != null)
            {
                SelectedDesignVault = result;
                return;
            }
            
            DesignVaults.Add(repository);
            SelectedDesignVault = repository;
        }

        public void CreateProjectFolder()
        {
            CreateNewFolderCommand.Execute(null);
        }

        public void SetDesignVaultFilter(bool allowInternals, bool allowAutoExternals)
        {
            // The vault list is reloaded only when at least one flag actually changes.
            if (allowInternals == allowInternalVaults && allowAutoExternals == allowAutoExternalVaults)
            {
                return;
            }

            allowInternalVaults = allowInternals;
            allowAutoExternalVaults = allowAutoExternals;
            FillDesignVaults();
        }

        protected virtual void InitializeCommands()
        {
            // Refresh and the SelectedFolder setter raise CanExecuteChanged by casting OKCommand
            // to RelayCommand<object>, so it must stay that type.
            OKCommand = new RelayCommand<object>(x => OKCommandExecute(), x => OKCommandCanExecute(x));
            CancelCommand = new RelayCommand<object>(x => CancelCommandExecute());
            ShowPreferencesCommand = new RelayCommand<object>(x => ShowPreferencesCommandExecute());
            CreateNewFolderCommand = new RelayCommand<object>(x => CreateNewFolderCommandExecute(), x => CreateNewFolderCommandCanExecute());
            // Workspace activation can run only while the product supports the cloud feature.
            ActivateWorkspaceCommand = new SimpleCommand(ActivateWorkspaceCommandExecute, () => IsMelnotro365Supported);
            EnableVersionControlCommand = new SimpleCommand(EnableVersionControlCommandExecute);
            LearnMoreCommand = new SimpleCommand(LearnMoreCommandExecute);
        }

        private bool CreateNewFolderCommandCanExecute()
        {
            // New folders can never be created in Git vaults, and a vault and a parent folder must
            // both be selected.
            return SelectedDesignVault != null && SelectedFolder != null && SelectedDesignVault.ProviderType != TProviderType.ptGIT;
        }

        private void CreateNewFolderCommandExecute()
        {
            var proposedFolderName = GetSuggestedName(SelectedFolder.ChildItems);

            var childFolder = CreateChildFolder(SelectedFolder, proposedFolderName);

            // The order matters: the SelectedFolder setter sets IsInEditMode to false, so edit
            // mode is switched on only after the new folder is selected, letting the user rename
            // it at once.
            SelectedFolder = childFolder;
            FocusedFolder = childFolder;
            IsInEditMode = true;
        }

        private TreeItem CreateChildFolder(TreeItem parentFolder, string name)
        {
            // IsNew makes the folder editable, because IsReadOnly is false for it.
            var childFolder = new TreeItem
            {
                Name = name,
                IsExpanded = true,
                IsNew = true
            };

            parentFolder.IsExpanded = true;
            parentFolder.ChildItems.Add(childFolder);

            // Full paths under the parent are refreshed after the child is added, so the child is
            // usable by path before it is selected.
            parentFolder.UpdateFullPath(false);

            return childFolder;
        }

        /// <summary>
        /// Prefers ProjectName if no sibling has it, then New Folder, then the first free New
        /// Folder (n); siblings ProjectName, New Folder and New Folder (1) give New Folder (2).
        /// Names compare case-sensitively, and a null sibling list returns New Folder without
        /// trying ProjectName.
        /// </summary>
        private string GetSuggestedName(IEnumerable<TreeItem> childFolders)
        {
            var suggest = "New Folder";

            var folderNames = childFolders?.Select(x => x.Name);
            if (folderNames != null)
            {
                if (!string.IsNullOrEmpty(ProjectName) && !folderNames.Contains(ProjectName))
                {
                    return ProjectName;
                }

                if (!folderNames.Contains(suggest))
                {
                    return suggest;
                }
            }
            else
            {
                return suggest;
            }

            int counter = 1;
            string result;
            while (folderNames.Contains(result = $"{suggest} ({counter})"))
            {
                counter++;
            }

            return result;
        }

        private void ShowPreferencesCommandExecute()
        {
            var process = "Client:SetupPreferences";
            // Asks the client to open the registered design vaults preferences page; the vault
            // list is reloaded afterwards, even when the client cannot launch processes and no
            // message was sent.
            var parameters = "Server=VersionControl|PageName=RegisteredDesignVaults";
            (client as IProcessLauncher)?.SendMessage(
                new StringBuilder(process),
                new StringBuilder(parameters),
                0, client.GetCurrentView());
    
            FillDesignVaults();
        }

        protected void OKCommandExecute()
        {
            // Only a managed vault needs a connection first: cancelling the connection dialog
            // closes with false, and ending up still disconnected or on a non-workspace server
            // reloads the vaults and closes with false.
            if (!IsConnected)
            {
                if (SelectedDesignVault?.IsManaged ?? false)
                {
                    if (!GlobalVars.ProjectDialogsFactory.CreateServerConnectionDialog().RunHideCustom())
                    {
                        DialogResult = false;
                        return;
                    }

                    if (!IsConnected || DXP.Edms.GetAfsManager()?.IsWorkspace(CurrentVault) == false)
                    {
                        FillDesignVaults();
                        DialogResult = false;
                        return;
                    }
                }
            }

            // A managed vault with a project path and no simple sync is handed to
            // MakeAvailableOnline, and the dialog closes with false rather than going through the
            // normal import.
            if (!string.IsNullOrEmpty(ProjectFullPath) && (SelectedDesignVault?.IsManaged ?? false) && !IsProjectSimpleSync)
            {
                DialogResult = false;
                ImportToVcsHelper.MakeAvailableOnline(ProjectName, ProjectFullPath);
                return;
            }

            DialogResult = true;
        }

        private bool OKCommandCanExecute(object x)
        {
            // Git Auto External vault does not allow to create new repository custom folder
            Predicate<object> canCreateRepository = p => SelectedDesignVault != null && SelectedDesignVault.ProviderType == TProviderType.ptGIT;

            // OK is enabled when a tree and selection exist and the scheme check passed, or
            // whenever the vault is managed. With the root selected it is enabled only for Git
            // vaults; with no tree, Root and SelectedFolder are both null and equal, so a managed
            // vault must then also be Git.
            if ((Root != null && SelectedFolder != null && AllowProceed) || (SelectedDesignVault?.IsManaged ?? false))
            {
                if (Root == SelectedFolder)
                {
                    return canCreateRepository(x);
                }

                return true;
            }

            return false;
        }

        private void CancelCommandExecute()
        {
            DialogResult = false;
        }

        private void ActivateWorkspaceCommandExecute()
        {
            // Starts workspace creation and closes the dialog with false.
            DXP.Edms.GetAfsManager()?.AddNewWorkspace();
            DialogResult = false;
        }

        private void EnableVersionControlCommandExecute()
        {
            // Unlike OK, connection is attempted whatever the vault type, and a cancelled
            // connection dialog leaves the dialog open.
            if (!IsConnected)
            {
                if (!GlobalVars.ProjectDialogsFactory.CreateServerConnectionDialog().RunHideCustom())
                {
                    return;
                }

                if (!IsConnected || DXP.Edms.GetAfsManager()?.IsWorkspace(CurrentVault) == false)
                {
                    FillDesignVaults();
                    return;
                }
            }

            // No ProjectFullPath check here, so a managed vault without simple sync always goes to
            // MakeAvailableOnline.
            if ((SelectedDesignVault?.IsManaged ?? false) && !IsProjectSimpleSync)
            {
                DialogResult = false;
                ImportToVcsHelper.MakeAvailableOnline(ProjectName, ProjectFullPath);
                return;
            }

            DialogResult = true;
        }

        private void LearnMoreCommandExecute()
        {
            OpenUrl(A365LearnMoreUrl);
        }

        private void OpenUrl(string url)
        {
            // Empty or null URLs are ignored.
            if (!string.IsNullOrEmpty(url))
            {
                ProcessHelper.SafeStartProcess(url);
            }
        }

        // Reloads the folder tree of the selected vault
        protected virtual void Refresh()
        {
            // Raised first so the internal-vault flag updates even when the method returns early.
            OnPropertyChanged(nameof(IsSelectedDesignVaultInternal));
            // Stops early when there is no vault or no repository behind it; in that case the
            // previous tree and selection are cleared and AllowProceed is reset.
            if (SelectedDesignVault is null || SelectedDesignVault.GetRepository() is null)
            {
                DesignRepositoryFolders.Clear();
                AllowProceed = false;
                SelectedFolder = null;
                ((RelayCommand<object>)OKCommand).RaiseCanExecuteChanged();
                return;
            }

            // Lists from the repository root, using an empty path.
            var vaultContent = SelectedDesignVault.GetProvider().ListRepository(SelectedDesignVault.FullPath, string.Empty, false);

            // Unlike the lazy listing in SelectedFolder, empty directory names from top-level
            // items are not filtered out before BuildTree.
            var folders = Enumerable.Range(0, vaultContent.GetCount())
                .Select(i => Path.GetDirectoryName(vaultContent.GetItems(i)))
                .Distinct();

            var childFolders = treeBuilderService.BuildTree(folders, string.Empty);

            // The root has no IsNew flag, so it is read-only; its name is the vault's Path, which
            // GetSelectedPath later strips.
            var filesystemFolder = new TreeItem { Name = SelectedDesignVault.Path, ChildItems = childFolders, IsExpanded = true };

            DesignRepositoryFolders.Clear();
            DesignRepositoryFolders.Add(filesystemFolder);

            // Goes through the SelectedFolder setter, which lists the root again only when
            // BuildTree returned no children.
            SelectedFolder = filesystemFolder;
            // Set after selection; the check may show a warning dialog before returning false.
            AllowProceed = CheckSupportedExternalVcsProtocol();
            ((RelayCommand<object>)OKCommand).RaiseCanExecuteChanged();
        }

        private bool CheckSupportedExternalVcsProtocol()
        {
            string protocol = string.Empty;
            if (Uri.TryCreate(SelectedDesignVault.FullPath, UriKind.Absolute, out var uri))
            {
                protocol = uri.Scheme ?? string.Empty;
            }

            // A git@ path that fails to parse as a URI counts as SSH, which is not in the
            // supported list and so is rejected; any other unparsable path leaves the scheme empty
            // and also fails.
            if (string.IsNullOrEmpty(protocol) && SelectedDesignVault.FullPath.StartsWith("git@"))
            {
                protocol = "SSH";
            }

            var found = supportedVCSProtocols.FirstOrDefault(p => p.Equals(protocol, StringComparison.OrdinalIgnoreCase));
            if (found is null)
            {
                Logger.Trace("VCS protocol not supported for " + SelectedDesignVault.FullPath);
                var links = new List<string>();
                string url = string.Empty;
                // A learn-more link is offered only when the product info has a non-empty
                // UsingVersionControl entry under URLs; pressing that first button opens it.
                if ((DXP.GlobalVars.Client.ProductInfo()?.TryGetValue("URLs", UsingVersionControlSettingName, out url) ?? false) && !string.IsNullOrEmpty(url))
                {
                    links.Add(Resources.VersionControl_ProtocolNotSupported_LearnMore);
                }
                var textMap = string.Format(Resources.VersionControl_ProtocolNotSupported, protocol.ToUpper(), string.Join("/", supportedVCSProtocols));
                var result = DXP.Utils.RunTaskDialog(string.Empty, textMap, string.Empty, links, TaskDialogIcon.Warning);
                if (result == TaskDialogResult.trButton1)
                {
                    ProcessHelper.SafeStartProcess(url);
                }

                // The failure is tracked per provider, with the scheme in the feature name; other
                // providers track nothing.
                switch (SelectedDesignVault.ProviderType)
                {
                    case TProviderType.ptSVNU:
                    case TProviderType.ptSVN:
                        Analytics.TrackServerScopeFeature("Project", $"VCS.Svn.Commit.Fail.{protocol}NotSupported");
                        break;

                    case TProviderType.ptGIT:
                        Analytics.TrackServerScopeFeature("Project", $"VCS.Git.Push.Fail.{protocol}NotSupported");
                        break;
                }

                return false;
            }

            return true;
        }

        private bool HasAccessToVault(IVcsDesignVault designVault)
        {
            // Vaults that are not activated are never accessible.
            if (!designVault.GetActivated())
            {
                return false;
            }

            var isAutoExternalVault = designVault.GetCreateKindKind() == TCreateKind.ckAuto;
            var isExternalVault = designVault.GetRepositoryType() == TRepositoryType.External;
            // Auto-created external vaults are excluded while allowAutoExternalVaults is off.
            if (!allowAutoExternalVaults && isAutoExternalVault && isExternalVault)
            {
                return false;
            }

            // Hosted Repository, Internal Git, External Git
            var justTracking = designVault.GetCreateKindKind() == TCreateKind.TCreateKind_pfs;
            var autoExternal = designVault.GetCreateKindKind() == TCreateKind.ckAuto;
            var internalVault = designVault.GetRepositoryType() == TRepositoryType.TRepositoryType_Internal;
            // On the cloud path, only pfs-kind vaults, auto vaults of provider ptSVN, and auto
            // internal Git vaults pass; && binds tighter than ||.
            var gitProvider = designVault.GetProviderType() == TProviderType.ptGIT;
            var svnProvider = designVault.GetProviderType() == TProviderType.ptSVN;

            // Without the promotion (on-premises or unsupported product), external and non-Git
            // vaults pass, and internal Git vaults pass only when allowInternalVaults is set.
            if (!IsA365PromoPossible)
            {
                // OnPrem! External vaults supported.
                return isExternalVault || allowInternalVaults || !gitProvider;
            }

            // Melnotro365! Internal/hosted Git (or External Git auto-preferences) are only available.
            // Only Internal SVN should remain as if only online getting local repo from File repository manager will be used.
            return justTracking || autoExternal && svnProvider || (autoExternal && gitProvider && internalVault);
        }
    }
}
