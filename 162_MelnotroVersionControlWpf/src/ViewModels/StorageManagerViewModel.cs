/*
 * Drives a storage-explorer panel made of a folder tree, a file list, an address bar and three
 * history views (local, revisions, combined), and answers the host's command-proxy calls by
 * forwarding them to whichever child fits. Host notifications enter through HandleNotification:
 * while the panel is visible they are applied at once, while it is hidden the latest document and
 * the per-code VCS file lists are cached and isRefreshNeeded is set, and Refresh later replays
 * them on the WPF dispatcher. Child events are wired in the property setters, and the InRefresh
 * flag is raised during every refresh or activation so that selection changes made there do not
 * start another Refresh. A Project History promotion banner is shown or hidden from a chain of
 * project, licence, vault, login and option checks, and dismissing it writes a global option.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Dxp.Classes.Wpf;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Interfaces.CopyPaste;
using Melnotro.VersionControl.Contracts.Interfaces.ViewModels;
using Melnotro.VersionControl.Contracts.Interfaces.Views;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Contracts.Models.Helpers;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using Rt_EDMS;
using Rt_Portal;
using RT_VcsInterfaces;
using RT_VCSFileNames;

namespace Melnotro.VersionControl.Wpf.ViewModels
{
    public class StorageManagerViewModel : NotifyPropertyChangedBase, IStorageManagerViewModel, IRefreshingViewModel, INotificationHandler, IStorageManagerCommandProxy
    {
        /// <summary>
        /// ProcessKey and ShowStorageManagerCommand are the two strings OpenStorageManager sends
        /// through IProcessLauncher.SendMessage; the command text carries the same ID as
        /// StorageManagerId.
        /// </summary>
        private const string ProcessKey = "Client:CustomizeResources";
        public const string StorageManagerId = "StorageExplorer";
        private const string ShowStorageManagerCommand = "Action = Show | ObjectKind = Panel | ID = StorageExplorer";

        /// <summary>
        /// Section and key names in the "VersionControl" global options. A value under
        /// OptionNameAllUsers hides the banner for everyone, and a key named by the portal operator
        /// GUID hides it for that user. ServerNameProjectHistory is the server record whose
        /// presence means the extension is installed.
        /// </summary>
        private const string SectionNameUserClosedProjectHistoryPromotionBanner = "UserClosedProjectHistoryPromotionBanner";
        private const string OptionNameAllUsers = "AllUsers";
        private const string ServerNameProjectHistory = "ProjectHistory";

        private readonly IVcsProjectService vcsProjectService;
        private readonly ICopyPasteService copyPasteService;
        private readonly IClient client;
        private readonly IVcsFileNamesFactory fileNamesFactory;
        private readonly IDXPWorkSpace workSpace;
        private readonly IVcsPreferences vcsPreferences;
        private readonly IUIService uiService;
        private readonly ILocalHistoryService localHistoryService;
        /// <summary>
        /// Backing fields for the child view models. The public property setters subscribe to their
        /// events. revisionHistoryViewModel backs CombinedHistoryViewModel, while
        /// revisionsViewModel backs RevisionsHistoryViewModel.
        /// </summary>
        private ILocalHistoryViewModel localHistoryViewModel;
        private IRevisionsHistoryViewModel revisionsViewModel;
        private IAddressBarViewModel addressBarViewModel;
        private IFilesViewModel filesViewModel;
        private IFoldersViewModel foldersViewModel;
        private ICombinedHistoryViewModel revisionHistoryViewModel;

        /// <summary>
        /// inRefresh is exposed through InRefresh and checked by
        /// OnFoldersViewModelSelectedFolderChanged, so a folder selection changed during a refresh
        /// or activation does not start a nested Refresh.
        /// </summary>
        private bool inRefresh;
        private bool isVisible;
        private bool isPromoVisible;
        private bool isClassicView;
        private string focusedDocument;
        /// <summary>
        /// Each array holds the file list of the most recent VCS notification of one code that
        /// arrived while the panel was hidden. A later notification with the same code replaces the
        /// earlier list rather than merging with it. Refresh applies each non-null list once and
        /// then sets it back to null.
        /// </summary>
        private string[] cachedVcsStatusChangedFiles;
        private string[] cachedVcsRevisionsChangedFiles;
        private string[] cachedVcsLocationInRepositoryChangedFiles;
        private string[] cachedVcsFilesDeletedFiles;
        /// <summary>
        /// Last document from a non-close document notification received while hidden. Refresh
        /// activates it only if IsAlive still reports true.
        /// </summary>
        private DXP.ServerDocumentReference cachedServerDocument;
        private bool isLoading = true;
        /// <summary>
        /// Starts true, so the first unforced Refresh still rebuilds the panel even if no
        /// notification has marked it dirty.
        /// </summary>
        private bool isRefreshNeeded = true;


        /// <summary>
        /// Properties are assigned before any use because the setters depend on each other.
        /// FilesViewModel must be set before AddressBarViewModel, whose setter writes
        /// FilesViewModel.HideProjectFilesNotInProject. UpdatePromotionBannerState runs last
        /// because it reads FilesViewModel and vcsProjectService through GetFocusedVcsProject.
        /// </summary>
        public StorageManagerViewModel(IClient client, IDXPWorkSpace workSpace, IFilesViewModel filesViewModel, IFoldersViewModel foldersViewModel, IAddressBarViewModel addressBarViewModel,
            ILocalHistoryViewModel localHistoryViewModel, IRevisionsHistoryViewModel revisionsViewModel, ICombinedHistoryViewModel revisionHistoryViewModel, IVcsProjectService vcsProjectService,
            IVcsFileNamesFactory fileNamesFactory, IVcsPreferences vcsPreferences, ICopyPasteService copyPasteService, IUIService uiService, ILocalHistoryService localHistoryService)
        {
            this.client = client;
            this.workSpace = workSpace;
            this.vcsProjectService = vcsProjectService;
            this.fileNamesFactory = fileNamesFactory;
            this.vcsPreferences = vcsPreferences;
            this.copyPasteService = copyPasteService;
            this.FilesViewModel = filesViewModel;
            this.FoldersViewModel = foldersViewModel;
            this.AddressBarViewModel = addressBarViewModel;
            this.LocalHistoryViewModel = localHistoryViewModel;
            this.RevisionsHistoryViewModel = revisionsViewModel;
            this.vcsProjectService = vcsProjectService;
            // After this call the client may call HandleNotification, which reads the child view
            // models assigned above.
            this.client.RegisterNotificationHandler(this);
            this.uiService = uiService;
            this.localHistoryService = localHistoryService;

            // Links the file list to the folder tree. Both properties are already set, so their
            // events are subscribed before any selection arrives.
            filesViewModel.InitFolders(foldersViewModel);

            // Classic view is the default, so history commands go to LocalHistoryViewModel until
            // IsClassicView is set to false.
            IsClassicView = true;
            CombinedHistoryViewModel = revisionHistoryViewModel;

            OpenProjectHistoryCommand = new SimpleCommand(OpenProjectHistory);
            OpenPromoInfoLinkCommand = new SimpleCommand(OpenPromoInfoLink);
            ClosePromoCommand = new SimpleCommand(ClosePromo);

            UpdatePromotionBannerState();
        }

        public bool IsClassicView
        {
            get => isClassicView;
            set => Set(ref isClassicView, value);
        }
        public IAddressBarViewModel AddressBarViewModel
        {
            get { return addressBarViewModel; }
            // The old instance is unsubscribed only when it differs from the new one. A new
            // handler is added only when Set reports a change, so assigning the same instance
            // again does not subscribe it twice.
            set
            {
                if (addressBarViewModel != null && addressBarViewModel != value)
                {
                    addressBarViewModel.HideProjectFilesNotInProjectChanged -= OnAddressBarViewModelHideProjectFilesNotInProjectChanged;
                }

                if (Set(ref addressBarViewModel, value) && value != null)
                {
                    addressBarViewModel.HideProjectFilesNotInProjectChanged += OnAddressBarViewModelHideProjectFilesNotInProjectChanged;
                }

                // Copies the current filter straight away so the file list agrees with the address
                // bar even when no change event fires. This needs both FilesViewModel and the
                // address bar to be non-null.
                FilesViewModel.HideProjectFilesNotInProject = addressBarViewModel.HideProjectFilesNotInProject;
            }
        }
        public IFoldersViewModel FoldersViewModel
        {
            get { return foldersViewModel; }
            // Same subscribe and unsubscribe pattern as AddressBarViewModel. The folder-selection
            // handler is what keeps the address bar and file list following the tree.
            set
            {
                if (foldersViewModel != null && foldersViewModel != value)
                {
                    foldersViewModel.SelectedFolderChanged -= OnFoldersViewModelSelectedFolderChanged;
                }

                if (Set(ref foldersViewModel, value) && value != null)
                {
                    foldersViewModel.SelectedFolderChanged += OnFoldersViewModelSelectedFolderChanged;
                }
            }
        }
        public IFilesViewModel FilesViewModel
        {
            get { return filesViewModel; }
            // The new handler is attached whenever Set reports a change. Unlike the other setters,
            // there is no null check on the new value.
            set
            {
                if (filesViewModel != null && filesViewModel != value)
                {
                    filesViewModel.SelectedFileChanged -= OnFilesViewModelSelectedFileChanged;
                }

                if (Set(ref filesViewModel, value))
                {
                    filesViewModel.SelectedFileChanged += OnFilesViewModelSelectedFileChanged;
                }
            }
        }
        public ILocalHistoryViewModel LocalHistoryViewModel
        {
            get
            {
                return localHistoryViewModel;
            }
            set
            {
                Set(ref localHistoryViewModel, value);
            }
        }

        public IRevisionsHistoryViewModel RevisionsHistoryViewModel
        {
            get
            {
                return revisionsViewModel;
            }
            set
            {
                Set(ref revisionsViewModel, value);
            }
        }

        public ICombinedHistoryViewModel CombinedHistoryViewModel
        {
            get
            {
                return revisionHistoryViewModel;
            }
            set
            {
                Set(ref revisionHistoryViewModel, value);
            }
        }

        public bool InRefresh
        {
            get { return inRefresh; }
            set { Set(ref inRefresh, value); }
        }

        public string FocusedDocument
        {
            get { return focusedDocument; }
            set { Set(ref focusedDocument, value); }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { Set(ref isVisible, value); }
        }

        /// <summary>
        /// Returns at once when nothing is pending and forced is false. Because the try/finally
        /// wraps the early return, InRefresh is still reset on that path. isRefreshNeeded is
        /// cleared before the dispatcher check, so when there is no Application or dispatcher the
        /// call only clears the flag. Dispatcher.Invoke runs the work synchronously on the UI
        /// thread.
        /// </summary>
        public void Refresh(bool forced = false)
        {
            InRefresh = true;
            try
            {
                if (!isRefreshNeeded && !forced)
                {
                    return;
                }

                isRefreshNeeded = false;
                if (Application.Current != null && Application.Current.Dispatcher != null)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // BeginUpdate and EndUpdate bracket every change below. The finally also
                        // calls EndUpdate when the Free Documents branch returns early.
                        FilesViewModel.BeginUpdate();
                        try
                        {
                            // The cached document is activated first, so project paths are set
                            // before the cached status, revision, location and deletion lists are
                            // applied to the views. Each cache is nulled after use so a later
                            // Refresh does not apply it again.
                            if (cachedServerDocument != null && cachedServerDocument.IsAlive)
                            {
                                ActivateProjectDocument(cachedServerDocument.Document);
                                cachedServerDocument = null;
                            }
                            if (cachedVcsStatusChangedFiles != null)
                            {
                                NotifyStatusChanges(cachedVcsStatusChangedFiles);
                                cachedVcsStatusChangedFiles = null;
                            }
                            if (cachedVcsRevisionsChangedFiles != null)
                            {
                                NotifyRevisionChanged(cachedVcsRevisionsChangedFiles);
                                cachedVcsRevisionsChangedFiles = null;
                            }
                            if (cachedVcsLocationInRepositoryChangedFiles != null)
                            {
                                NotifyLocationInRepositoryChanged(cachedVcsLocationInRepositoryChangedFiles);
                                cachedVcsLocationInRepositoryChangedFiles = null;
                            }
                            if (cachedVcsFilesDeletedFiles != null)
                            {
                                NotifyFilesDeleted(cachedVcsFilesDeletedFiles);
                                cachedVcsFilesDeletedFiles = null;
                            }

                            // When the workspace's focused document belongs to the project whose
                            // path is "Free Documents" (compared ignoring case), that document is
                            // shown on its own. The return leaves only the lambda, so the folder
                            // tree is not rebuilt, and EndUpdate and InRefresh = false still run.
                            IDXPDocument wsDoc = workSpace.DM_FocusedDocument();
                            if (string.Equals(wsDoc?.DM_Project()?.DM_ProjectFullPath(), "Free Documents", StringComparison.InvariantCultureIgnoreCase))
                            {
                                ActivateFreeDocument(wsDoc.DM_FullPath(), wsDoc.DM_DocumentKind());
                                return;
                            }

                            // Otherwise the tree is rebuilt first and its project path and
                            // selected folder are pushed into the file list, which is then
                            // reloaded without forcing.
                            FoldersViewModel.RefreshDirectoryTree();
                            FilesViewModel.CurrentProjectFullPath = FoldersViewModel.CurrentProjectFullPath;
                            FilesViewModel.CurrentFolderModel = FoldersViewModel.SelectedFolder;
                            FilesViewModel.Refresh(false);
                        }
                        finally
                        {
                            FilesViewModel.EndUpdate();
                        }
                    }
                    );
                }
            }
            finally
            {
                InRefresh = false;
            }
        }

        public bool IsPromoVisible
        {
            get => isPromoVisible;
            set => Set(ref isPromoVisible, value);
        }

        public ICommand OpenProjectHistoryCommand { get; }
        public ICommand OpenPromoInfoLinkCommand { get; }
        public ICommand ClosePromoCommand { get; }
        /// <summary>
        /// The Can and action methods from here on forward to the folder tree or file list, which
        /// decide what is allowed.
        /// </summary>
        public bool CanDeleteFolder()
        {
            return FoldersViewModel.CanDeleteFolder();
        }

        public bool CanRenameFolder()
        {
            return FoldersViewModel.CanRenameFolder();
        }

        public bool CanRenameFile()
        {
            return FilesViewModel.CanRenameFiles();
        }


        public void DeleteFolder()
        {
            FoldersViewModel.DeleteFolder();
        }

        /// <summary>
        /// A new folder can only be created under a selected folder.
        /// </summary>
        public bool CanCreateNewFolder()
        {
            if (FoldersViewModel.SelectedFolder == null)
            {
                return false;
            }

            return true;
        }

        public void CreateNewFolder()
        {
            FoldersViewModel.CreateSubFolder();
        }

        public bool CanCopy()
        {
            return FilesViewModel.CanCopyFiles() || FoldersViewModel.CanCopyFolders();
        }

        /// <summary>
        /// Paste is allowed whenever the copy-paste service holds any entry. The file list is
        /// reloaded only when the folder tree reports that the paste succeeded.
        /// </summary>
        public bool CanPaste()
        {
            return copyPasteService.GetCopyPasteList().Any();
        }
        public void Paste()
        {
            if (FoldersViewModel.Paste())
            {
                FilesViewModel.Refresh(forced: false);
            }
        }

        /// <summary>
        /// When both are focused, the file list takes precedence. When neither is focused, nothing
        /// is copied.
        /// </summary>
        public void Copy()
        {
            if (FilesViewModel.IsFocused)
            {
                FilesViewModel.CopyFiles();
                return;
            }
            if (FoldersViewModel.IsFocused)
            {
                FoldersViewModel.CopyFolders();
            }
        }

        public void OpenObjects(StringBuilder args)
        {
            FilesViewModel.OpenObjects(args);

        }

        /// <summary>
        /// Resolves the VCS project from the file list's current folder. UpdatePromotionBannerState
        /// relies on this to find the project.
        /// </summary>
        public IVcsProject GetFocusedVcsProject()
        {
            return vcsProjectService.GetVcsProjectFromPath(FilesViewModel.CurrentFolder);
        }

        /// <summary>
        /// Wraps the full names of every selected file in a file-names object. GetSelectedFolders
        /// does the same with folder paths.
        /// </summary>
        public IVcsFileNames GetSelectedObjects()
        {
            var fileNames = FilesViewModel.SelectedFiles.Select(f => f.FullName);

            return fileNamesFactory.CreateFromFileNames(fileNames);
        }

        public IVcsFileNames GetSelectedFolders()
        {
            var fileNames = FoldersViewModel.SelectedFolders.Select(f => f.Path);

            return fileNamesFactory.CreateFromFileNames(fileNames);
        }

        /// <summary>
        /// The history commands below all go to the view chosen by IsClassicView through
        /// GetActiveCommandProxyHandler.
        /// </summary>
        public bool CanCompareHistory()
        {
            return GetActiveCommandProxyHandler().CompareCommand.CanExecute(null);
        }

        public void CompareHistory(bool useCopperCompareMode)
        {
            GetActiveCommandProxyHandler().CompareCommand.Execute(useCopperCompareMode);
        }
                
        /// <summary>
        /// The getter reads the active view. The setter compares the value with the active view,
        /// but on a change writes it to both the local and combined views and reloads each for the
        /// first selected file (null when none is selected), so both stay in step whichever is
        /// active. Example: in classic view with local false, setting true updates and reloads
        /// both.
        /// </summary>
        public bool ShowAutobackups
        {
            get
            {
                ICombinedCommandProxyHandler activeViewModel = GetActiveCommandProxyHandler();
                return activeViewModel.ShowAutobackups;
            }
            set
            {
                ICombinedCommandProxyHandler activeViewModel = GetActiveCommandProxyHandler();
                if (activeViewModel.ShowAutobackups != value)
                {
                    LocalHistoryViewModel.ShowAutobackups = value;
                    LocalHistoryViewModel.Refresh(FilesViewModel.SelectedFiles.FirstOrDefault()?.FullName);
                    
                    CombinedHistoryViewModel.ShowAutobackups = value;
                    CombinedHistoryViewModel.Refresh(FilesViewModel.SelectedFiles.FirstOrDefault()?.FullName);
                }
            }
        }

        /// <summary>
        /// IsPanelVisible treats a null handler as hidden. DoAction is called after isRefreshNeeded
        /// is set, so an action that calls Refresh finds work to do.
        /// </summary>
        public INotificationVisibilityHandler VisibilityHandler { get; set; }
        public bool IsLoading
        {
            get => isLoading;
            set => Set(ref isLoading, value);
        }

        public bool CanOpenVersion()
        {
            return GetActiveCommandProxyHandler().OpenVersionCommand.CanExecute(null);
        }

        public void OpenVersion()
        {
            GetActiveCommandProxyHandler().OpenVersionCommand.Execute(null);
        }

        public bool CanLocalRevert()
        {
            return GetActiveCommandProxyHandler().LocalRevertCommand.CanExecute(null);
        }

        public void LocalRevert()
        {
            GetActiveCommandProxyHandler().LocalRevertCommand.Execute(null);
        }

        public bool CanDeleteVersion()
        {
            return GetActiveCommandProxyHandler().DeleteVersionCommand.CanExecute(null);
        }

        public void DeleteVersion()
        {
            GetActiveCommandProxyHandler().DeleteVersionCommand.Execute(null);
        }

        public bool CanLabelVersion()
        {
            return GetActiveCommandProxyHandler().LabelVersionCommand.CanExecute(null);
        }

        public void LabelVersion()
        {
            GetActiveCommandProxyHandler().LabelVersionCommand.Execute(null);
        }

        /// <summary>
        /// Only the copper-compare variant is ever hidden: it is shown only when the host reports
        /// that the current revisions file is of the PCB document kind.
        /// CompareHistoryCommandVisible applies the same rule to the local history file.
        /// </summary>
        public bool CompareRevisionsCommandVisible(bool useCopperCompareMode)
        {
            if (useCopperCompareMode && !IsPcbCopperCompareApplicable(RevisionsHistoryViewModel.CurrentFileName))
            {
                return false;
            }

            return true;
        }

        public bool CompareHistoryCommandVisible(bool useCopperCompareMode)
        {
            if (useCopperCompareMode && !IsPcbCopperCompareApplicable(LocalHistoryViewModel.CurrentFileName))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The revision commands use the revisions view directly and do not depend on
        /// IsClassicView.
        /// </summary>
        public bool CanCompareRevisions()
        {
            return revisionsViewModel.CompareCommand.CanExecute(null);
        }

        public void CompareRevisions(bool useCopperCompareMode)
        {
            revisionsViewModel.CompareCommand.Execute(null);
        }

        public bool CanOpenRevision()
        {
            return revisionsViewModel.OpenRevisionCommand.CanExecute(null);
        }

        public void OpenRevision()
        {
            revisionsViewModel.OpenRevisionCommand.Execute(null);
        }

        /// <summary>
        /// True only for a non-null, non-empty selection.
        /// </summary>
        public bool CanPurgeHistory()
        {
            return FilesViewModel.SelectedFiles?.Any() == true;
        }

        /// <summary>
        /// A null result from the confirmation dialog means the user cancelled. Every selected file
        /// is purged together, and on success local history is reloaded for the first selected file
        /// only.
        /// </summary>
        public void PurgeHistory()
        {
            if (CanPurgeHistory())
            {
                var purgeData = uiService.GetPurgeHistoryConfirmationData();
                if (purgeData == null) return;
                
                var filesToPurge = FilesViewModel.SelectedFiles.Select(x => x.FullName);
                var purgeResult = localHistoryService.TryPurgeHistory(filesToPurge, purgeData);

                if (purgeResult)
                {
                    var originalFile = FilesViewModel.SelectedFiles.FirstOrDefault()?.FullName;
                    LocalHistoryViewModel.Refresh(originalFile);
                }
            }
        }

        /// <summary>
        /// Sends the show-panel command only when the client also implements IProcessLauncher,
        /// targeting the client's current view; otherwise nothing happens.
        /// </summary>
        public void OpenStorageManager()
        {
            if (client is IProcessLauncher launcher)
            {
                launcher.SendMessage(new StringBuilder(ProcessKey),
                                      new StringBuilder(ShowStorageManagerCommand), 0,
                                      client.GetCurrentView());
            }
        }

        /// <summary>
        /// InRefresh stays true for the whole call so selection changes caused by the child
        /// handlers do not trigger Refresh. Only the folder, file, revisions and combined views get
        /// the raw notification, and only while the panel is visible. The four typed handlers
        /// always run; each uses an 'as' cast, so a notification acts only in the handlers whose
        /// interface it implements.
        /// </summary>
        public void HandleNotification([In, MarshalAs(UnmanagedType.Interface)] INotification argNotification)
        {
            try
            {
                InRefresh = true;

                if (IsPanelVisible())
                {
                    ((INotificationHandler)FoldersViewModel).HandleNotification(argNotification);
                    ((INotificationHandler)FilesViewModel).HandleNotification(argNotification);
                    ((INotificationHandler)RevisionsHistoryViewModel).HandleNotification(argNotification);
                    ((INotificationHandler)CombinedHistoryViewModel).HandleNotification(argNotification);
                }

                HandleDocumentNotifications(argNotification);
                HandleSystemNotifications(argNotification);
                HandlePortalNotifications(argNotification);
                HandleVersionControlNotifications(argNotification);
            }
            finally
            {
                InRefresh = false;
            }
        }

        /// <summary>
        /// The file names arrive as one newline-separated string. Splitting on the characters of
        /// Environment.NewLine with empty entries removed turns "a\r\nb\r\n" into ["a", "b"].
        /// Non-VCS notifications and a null list return early.
        /// </summary>
        private void HandleVersionControlNotifications(INotification argNotification)
        {
            var vcsNotification = argNotification as IVCSNotification;
            var fileNames = vcsNotification?.GetFileNames()?.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            if (fileNames == null)
            {
                return;
            }

            if (IsPanelVisible())
            {
                // Visible panel: each known code is applied immediately to the views it affects.
                switch (vcsNotification.GetCode())
                {
                    case RT_ClientServerInterface.Consts.cVCSStatusChanged:
                        NotifyStatusChanges(fileNames);
                        break;
                    case RT_ClientServerInterface.Consts.cVCSRevisionsChanged:
                        NotifyRevisionChanged(fileNames);
                        break;
                    case RT_ClientServerInterface.Consts.cVCSLocationInRepositoryChanged:
                        NotifyLocationInRepositoryChanged(fileNames);
                        break;
                    case RT_ClientServerInterface.Consts.cVCSFilesDeleted:
                        NotifyFilesDeleted(fileNames);
                        break;
                }
            }
            else
            {
                // Hidden panel: the list is stored under its code and replaces any list cached
                // earlier for that code.
                switch (vcsNotification.GetCode())
                {
                    case RT_ClientServerInterface.Consts.cVCSStatusChanged:
                        cachedVcsStatusChangedFiles = fileNames;
                        break;
                    case RT_ClientServerInterface.Consts.cVCSRevisionsChanged:
                        cachedVcsRevisionsChangedFiles = fileNames;
                        break;
                    case RT_ClientServerInterface.Consts.cVCSLocationInRepositoryChanged:
                        cachedVcsLocationInRepositoryChangedFiles = fileNames;
                        break;
                    case RT_ClientServerInterface.Consts.cVCSFilesDeleted:
                        cachedVcsFilesDeletedFiles = fileNames;
                        break;
                }
                // Set for every VCS notification that carries a file list while hidden, including
                // codes the switch above does not cache.
                isRefreshNeeded = true;
            }
        }

        /// <summary>
        /// Deletions go to the file list only.
        /// </summary>
        private void NotifyFilesDeleted(string[] fileNames)
        {
            FilesViewModel.FilesDeleted(fileNames);
        }

        /// <summary>
        /// Repository location changes go to the folder tree only.
        /// </summary>
        private void NotifyLocationInRepositoryChanged(string[] fileNames)
        {
            FoldersViewModel.LocationInRepositoryChanged(fileNames);
        }

        /// <summary>
        /// Revision changes go to both the revisions view and the combined history view.
        /// </summary>
        private void NotifyRevisionChanged(string[] fileNames)
        {
            RevisionsHistoryViewModel.RevisionsChanged(fileNames);
            CombinedHistoryViewModel.RevisionsChanged(fileNames);
        }

        /// <summary>
        /// Status changes go to both the file list and the folder tree so icons agree in both.
        /// </summary>
        private void NotifyStatusChanges(string[] fileNames)
        {
            FilesViewModel.StatusChanged(fileNames);
            FoldersViewModel.StatusChanged(fileNames);
        }

        /// <summary>
        /// A non-system notification gives a null code that matches no case. An internal options
        /// change marks the panel dirty and asks the visibility handler to act. Preference changes
        /// re-evaluate the banner.
        /// </summary>
        private void HandleSystemNotifications(INotification argNotification)
        {
            switch ((argNotification as ISystemNotification)?.GetCode())
            {
                case RT_ClientServerInterface.Consts.cInternalOptionsChanged:
                    isRefreshNeeded = true;
                    VisibilityHandler?.DoAction();
                    break;
                case RT_ClientServerInterface.Consts.cSystemPreferencesChanged:
                case RT_ClientServerInterface.Consts.cPreferencesChangedAndSaved:
                    UpdatePromotionBannerState();
                    break;
            }
        }

        /// <summary>
        /// Login and logout re-evaluate the banner because IsNeedToShowPromo depends on the portal
        /// login state and user GUID.
        /// </summary>
        private void HandlePortalNotifications(INotification argNotification)
        {
            switch ((argNotification as IPortalNotification)?.GetCode())
            {
                case RT_ClientServerInterface.Consts.cLoggedIn:
                case RT_ClientServerInterface.Consts.cLoggedOut:
                    UpdatePromotionBannerState();
                    break;
            }
        }

        /// <summary>
        /// While hidden, every code except document-closed caches the document (unless its kind is
        /// "PICKATASK") and returns, so only the latest document is replayed. Close notifications
        /// are handled even while hidden, because they clear the project paths.
        /// </summary>
        private void HandleDocumentNotifications(INotification argNotification)
        {
            var docNotification = argNotification as IDocumentNotification;
            var serverDocument = docNotification?.GetServerDocument();

            if (serverDocument == null)
            {
                return;
            }

            var code = docNotification.GetCode();
            if (!IsPanelVisible() && code != RT_ClientServerInterface.Consts.cDocumentClosed)
            {
                if (!string.Equals(serverDocument.GetKind(), "PICKATASK", StringComparison.InvariantCultureIgnoreCase))
                {
                    cachedServerDocument = new DXP.ServerDocumentReference(serverDocument);
                    isRefreshNeeded = true;
                }
                return;
            }

            switch (code)
            {
                // A save adds a local history entry, so only the local history view is reloaded,
                // for that file.
                case RT_ClientServerInterface.Consts.cDocumentSaved:
                    var fileName1 = serverDocument.GetFileName();
                    LocalHistoryViewModel.Refresh(fileName1);
                    break;
                // These codes all make the document the panel's focus. ActivateProjectDocument
                // ignores a document that is already FocusedDocument.
                case RT_ClientServerInterface.Consts.cDocumentActivating:
                case RT_ClientServerInterface.Consts.cDocumentOpening:
                case RT_ClientServerInterface.Consts.cDocumentProjectActivating:
                case RT_ClientServerInterface.Consts.cDocumentCompiled:
                    ActivateProjectDocument(serverDocument);
                    break;
                // When the closed file is the current project of either the folder tree or the
                // file list, the project paths, free document and address bar are cleared. A
                // closed SVN database library also clears the tree and local history, and reloads
                // the other history views for the workspace's focused document, which may be null.
                // The banner is re-evaluated in both branches.
                case RT_ClientServerInterface.Consts.cDocumentClosed:
                    var fileName = serverDocument.GetFileName();
                    if (fileName.IsSameFile(FoldersViewModel.CurrentProjectFullPath) || fileName.IsSameFile(FilesViewModel.CurrentProjectFullPath))
                    {
                        if (string.Equals(serverDocument.GetKind(), ProjectKinds.SVNDATABASELIB, StringComparison.InvariantCultureIgnoreCase))
                        {
                            FoldersViewModel.ClearFolders();
                            LocalHistoryViewModel.Clear();
                            string documentName = workSpace.DM_FocusedDocument()?.DM_FullPath();
                            RevisionsHistoryViewModel.Refresh(documentName);
                            CombinedHistoryViewModel.Refresh(documentName);
                        }
                        if (fileName.IsSameFile(FocusedDocument))
                        {
                            FocusedDocument = string.Empty;
                        }
                        FoldersViewModel.CurrentProjectFullPath = string.Empty;
                        FilesViewModel.CurrentProjectFullPath = string.Empty;
                        FoldersViewModel.FreeDocument = string.Empty;
                        AddressBarViewModel.CurrentFolder = string.Empty;
                    }
                    else
                    {
                        if (fileName.IsSameFile(FocusedDocument))
                        {
                            FocusedDocument = string.Empty;
                        }
                    }
                    UpdatePromotionBannerState();
                    break;
                // With no focused document, nothing can be re-activated, so the panel is marked
                // dirty and left to the visibility handler. Otherwise the document is
                // re-activated, which does nothing if it is already focused.
                case RT_ClientServerInterface.Consts.cDocumentModifiedChanged:
                case RT_ClientServerInterface.Consts.cDocumentChanged:
                    if (string.IsNullOrEmpty(FocusedDocument))
                    {
                        isRefreshNeeded = true;
                        VisibilityHandler?.DoAction();
                    }
                    else
                    {
                        ActivateProjectDocument(serverDocument);
                    }
                    break;
            }
        }

        /// <summary>
        /// The address bar always follows the tree. The file list is updated only outside a refresh
        /// or activation, to avoid recursion. Refresh is not forced here, so it replays only when
        /// isRefreshNeeded is already set.
        /// </summary>
        private void OnFoldersViewModelSelectedFolderChanged(object sender, ValueChangedEventArgs<FolderModel> e)
        {
            AddressBarViewModel.CurrentFolder = e.NewValue?.Path;
            if (!InRefresh)
            {
                FilesViewModel.CurrentFolderModel = e.NewValue;
                Refresh();
            }
        }

        /// <summary>
        /// Keeps the file list's filter equal to the address bar's toggle.
        /// </summary>
        private void OnAddressBarViewModelHideProjectFilesNotInProjectChanged(object sender, ValueChangedEventArgs<bool> e)
        {
            FilesViewModel.HideProjectFilesNotInProject = e.NewValue;
        }

        /// <summary>
        /// A null document gives an empty name, which is not rooted, so nothing happens; the same
        /// goes for relative names and for the document already focused. Free Documents is detected
        /// from the project service's current project path. Project groups are ignored, SVN
        /// database libraries get their own path, and every other kind goes to
        /// ActivateCommonProjectDocument.
        /// </summary>
        private void ActivateProjectDocument(IServerDocument serverDocument)
        {
            try
            {
                InRefresh = true;

                var fileName = serverDocument?.GetFileName() ?? string.Empty;
                var kind = serverDocument?.GetKind();
                if (Path.IsPathRooted(fileName) && !FocusedDocument.IsSameFile(fileName))
                {
                    if (string.Equals(vcsProjectService.GetCurrentDxpProjectFilePath(), "Free Documents", StringComparison.InvariantCultureIgnoreCase))
                    {
                        ActivateFreeDocument(fileName, kind);
                        return;
                    }

                    if (string.Equals(kind, ProjectKinds.SVNDATABASELIB, StringComparison.InvariantCultureIgnoreCase))
                    {
                        ActivateSvnDbLibDocument(fileName);
                    }
                    else if (!string.Equals(kind, ProjectKinds.PROJECTGROUP, StringComparison.InvariantCultureIgnoreCase))
                    {
                        ActivateCommonProjectDocument(fileName, kind);
                    }
                }
            }
            finally
            {
                InRefresh = false;
            }
        }

        /// <summary>
        /// A free SVN database library is activated as a library, and is shown alone only when both
        /// the tree and the file list are empty. Any other kind clears the library flags and the
        /// tree. The file is then shown alone with its directory in the address bar, and all three
        /// history views are reloaded for it.
        /// </summary>
        private void ActivateFreeDocument(string documentFileName, string kind)
        {
            try
            {
                InRefresh = true;
                if (ProjectKinds.SVNDATABASELIB.Equals(kind, StringComparison.InvariantCultureIgnoreCase))
                {
                    ActivateSvnDbLibDocument(documentFileName);

                    if (!FoldersViewModel.Folders.Any() && !FilesViewModel.Files.Any())
                        FilesViewModel.ShowFreeDocumentFile(documentFileName);
                    return;
                }
                else
                {
                    SetSvnDbLibRelated(false);
                }

                FoldersViewModel.ClearFolders();
                FoldersViewModel.CurrentProjectFullPath = string.Empty;
                FilesViewModel.CurrentFolderModel = null;
                FocusedDocument = documentFileName;
                FoldersViewModel.Caption = "Free Documents";
                FilesViewModel.ShowFreeDocumentFile(documentFileName);
                AddressBarViewModel.CurrentFolder = Path.GetDirectoryName(documentFileName);
                RevisionsHistoryViewModel.Refresh(documentFileName);
                LocalHistoryViewModel.Refresh(documentFileName);
                CombinedHistoryViewModel.Refresh(documentFileName);
            }
            finally
            {
                InRefresh = false;
            }
        }

        /// <summary>
        /// The library file itself becomes the tree's project path and its file name the caption;
        /// for example, "C:\Libs\Parts.lib" gives the caption "Parts.lib". The file list takes
        /// whichever folder the tree then has selected.
        /// </summary>
        private void ActivateSvnDbLibDocument(string documentFileName)
        {
            SetSvnDbLibRelated(true);
            FocusedDocument = documentFileName;
            FoldersViewModel.CurrentProjectFullPath = documentFileName;
            FoldersViewModel.Caption = Path.GetFileName(documentFileName);
            FilesViewModel.CurrentFolderModel = FoldersViewModel.SelectedFolder;
            RevisionsHistoryViewModel.Refresh(documentFileName);
            LocalHistoryViewModel.Refresh(documentFileName);
            CombinedHistoryViewModel.Refresh(documentFileName);
        }

        /// <summary>
        /// Keeps the library flag the same on the file list, folder tree and address bar, so all
        /// three switch mode together.
        /// </summary>
        private void SetSvnDbLibRelated(bool value)
        {
            FilesViewModel.DocumentIsSVNDBLibRelated = value;
            FoldersViewModel.DocumentIsSVNDBLibRelated = value;
            AddressBarViewModel.DocumentIsSVNDBLibRelated = value;
        }

        /// <summary>
        /// When kind ends with ProjectKinds.Project, the document is itself the project file;
        /// otherwise the project service's current project path is used. A rooted path sets both
        /// views' project paths, focuses the revisions view on the current VCS project, and updates
        /// the banner for projects and solutions. A path that is not rooted is treated as a free
        /// document by the tree.
        /// </summary>
        private void ActivateCommonProjectDocument(string location, string kind)
        {
            try
            {
                InRefresh = true;
                FocusedDocument = location;

                if (!string.IsNullOrWhiteSpace(FocusedDocument))
                {
                    var isDxpProject = kind.EndsWith(ProjectKinds.Project);
                    var fileName = isDxpProject ? location : vcsProjectService.GetCurrentDxpProjectFilePath();
                    if (Path.IsPathRooted(fileName))
                    {
                        SetSvnDbLibRelated(false);
                        FoldersViewModel.CurrentProjectFullPath = fileName;
                        FilesViewModel.CurrentProjectFullPath = fileName;
                        FilesViewModel.CurrentDocument = location;
                        if (vcsProjectService.GetCurrentVcsProject() != null)
                        {
                            RevisionsHistoryViewModel.FocusProject(vcsProjectService.GetCurrentVcsProject());
                        }
                        var isSolution = kind.Equals(ProjectKinds.Solution, StringComparison.OrdinalIgnoreCase);
                        if (isDxpProject || isSolution)
                        {
                            UpdatePromotionBannerState();
                        }
                    }
                    else
                    {
                        FoldersViewModel.FreeDocument = FocusedDocument;
                        FilesViewModel.CurrentProjectFullPath = fileName;
                    }
                }
            }
            finally
            {
                InRefresh = false;
            }
        }

        /// <summary>
        /// Clearing the selection passes an empty string, which the three history views are
        /// reloaded with.
        /// </summary>
        private void OnFilesViewModelSelectedFileChanged(object sender, ValueChangedEventArgs<FileModel> e)
        {
            var fileName = e.NewValue != null ? e.NewValue.FullName : string.Empty;
            LocalHistoryViewModel.Refresh(fileName);
            RevisionsHistoryViewModel.Refresh(fileName);
            CombinedHistoryViewModel.Refresh(fileName);
        }

        /// <summary>
        /// The document-kind comparison is ordinal and case-sensitive.
        /// </summary>
        private bool IsPcbCopperCompareApplicable(string currentFileName)
        {
            return string.Equals(client.GetDocumentKindFromDocumentPath(currentFileName), DocumentKind.PCB);
        }

        /// <summary>
        /// True only when a handler is set and it is not suspended; a null handler counts as
        /// hidden.
        /// </summary>
        private bool IsPanelVisible()
        {
            return VisibilityHandler?.IsSuspended == false;
        }

        /// <summary>
        /// With no selected folder, a null path is passed to the factory.
        /// </summary>
        public IVcsFileNames GetFocusedFolder()
        {
            var fileName = FoldersViewModel.SelectedFolder?.Path;

            return fileNamesFactory.CreateFromSingleFileName(fileName);
        }

        /// <summary>
        /// Classic view uses the local history view; otherwise the combined history view is used.
        /// Both implement the same command handler interface.
        /// </summary>
        private ICombinedCommandProxyHandler GetActiveCommandProxyHandler()
        {
            return IsClassicView ? LocalHistoryViewModel : CombinedHistoryViewModel;
        }

        /// <summary>
        /// Edit mode starts only when a folder is selected and the tree allows renaming it.
        /// </summary>
        public void StartEditingFolder(string folderPath)
        {
            if (FoldersViewModel.SelectedFolder == null || !FoldersViewModel.CanRenameFolder())
            {
                return;
            }

            FoldersViewModel.IsInEditMode = true;
        }

        public IVcsFileNames GetFocusedFile()
        {
            return fileNamesFactory.CreateFromFileNames(FilesViewModel.SelectedFiles.Select(f => f.FullName));
        }

        /// <summary>
        /// Renaming in place needs exactly one selected file.
        /// </summary>
        public void StartEditingFile(string filePath)
        {
            if (FilesViewModel.SelectedFiles != null && FilesViewModel.SelectedFiles.Count == 1)
            {
                FilesViewModel.IsInEditMode = true;
            }
        }

        /// <summary>
        /// The banner is hidden outright when no Project History server record exists. Otherwise it
        /// is decided for the focused VCS project's project, which may be null and then yields
        /// false.
        /// </summary>
        private void UpdatePromotionBannerState()
        {
            if (IsProjectHistoryExtensionInstalled())
            {
                var project = GetFocusedVcsProject()?.GetProject();
                IsPromoVisible = IsNeedToShowPromo(project);
            }
            else
            {
                IsPromoVisible = false;
            }
        }

        /// <summary>
        /// Opens Project History by sending a command to the module through the message router.
        /// </summary>
        private void OpenProjectHistory()
        {
            DXP.Utils.MessageRouterSendCommandToModule("ProjectHistory:ShowProjectHistory", string.Empty, null);
        }

        /// <summary>
        /// An empty string means there is no portal or no login; IsNeedToShowPromo relies on that
        /// meaning.
        /// </summary>
        private string GetPortalUserGuid()
        {
            var portal = DXP.GlobalVars.Portal;

            if (portal == null || !portal.LoggedIn())
            {
                return string.Empty;
            }

            return portal.OperatorGUID();
        }

        private bool IsProjectHistoryExtensionInstalled()
        {
            return client.GetServerRecordByName(ServerNameProjectHistory) != null;
        }

        /// <summary>
        /// Reads the link from the product info "URLs" section and opens nothing when it is missing
        /// or empty.
        /// </summary>
        private void OpenPromoInfoLink()
        {
            var url = client?.ProductInfo()?.GetValue("URLs", "Melnotro365ProjectHistory");
            if (!string.IsNullOrEmpty(url))
            {
                OpenUrl(url);
            }
        }

        /// <summary>
        /// Each gate returns false on failure, in this order: a non-solution project, managed
        /// project and vault GUIDs, a server manager, the licence feature, an enterprise vault
        /// supporting the feature, the login or personal-use rule, then the dismissal options.
        /// </summary>
        private bool IsNeedToShowPromo(IDXPProject project)
        {
            // Dxp project required
            if (project == null || project.DM_IsSolution())
            {
                return false;
            }

            // Enterprise document project required
            if (string.IsNullOrEmpty(project.DM_ManagedProjectGUID()) || string.IsNullOrEmpty(project.DM_VaultGUID()))
            {
                return false;
            }

            IEDMS_DXPServerManager serverManager = DXP.Edms.GetDxpServerManager();
            if (serverManager == null)
            {
                return false;
            }

            // License check
            IStrings licenseFeatures = serverManager.GetUserInfo()?.GetAllowedFeatures();
            if (licenseFeatures == null)
            {
                return false;
            }
            // The allowed features are read as a sequence built from the count and the item
            // getter.
            var featureEnabled = LicenseFeatureCheck.IsFeatureEnabled(licenseFeatures.GetCount().GetEnumerable(licenseFeatures.GetItem), "Melnotro_AFS_Project_History");
            if (!featureEnabled)
            {
                return false;
            }

            IEDMS_Vault enterpriseVault = serverManager.GetEnterpriseVault();
            if (enterpriseVault == null)
            {
                return false;
            }

            // Server Vault check
            if (!enterpriseVault.IsFeatureSupported("DomainSpecificProjectHistory"))
            {
                return false;
            }

            // Login check
            string userGuid = GetPortalUserGuid();
            // A logged-out user passes only for personal use: the project's vault differs from the
            // enterprise vault, or the AFS manager reports a workspace, or it is missing (??
            // true). Example: same vault and a manager that says "not a workspace" gives false.
            if (string.IsNullOrEmpty(userGuid))
            {
                // Personal use check
                bool isProjectForPersonalUse = !string.Equals(project.DM_VaultGUID(), enterpriseVault.GetVaultGUID(), StringComparison.OrdinalIgnoreCase)
                                               || (DXP.Edms.GetAfsManager()?.IsWorkspace(enterpriseVault) ?? true);
                if (!isProjectForPersonalUse)
                {
                    return false;
                }
            }

            // Option flag check
            IOptionsReader optionsReader = DXP.GlobalVars.Client.GetOptionsManager()?.GetGlobalOptionsReader("VersionControl");
            if (optionsReader == null)
            {
                return false;
            }
            // Only the existence of the keys is checked, not their values. The all-users key is
            // checked first, and the per-user key only when logged in.
            if (optionsReader.ValueExists(SectionNameUserClosedProjectHistoryPromotionBanner, OptionNameAllUsers))
            {
                return false;
            }

            // User flag check
            if (!string.IsNullOrEmpty(userGuid) && optionsReader.ValueExists(SectionNameUserClosedProjectHistoryPromotionBanner, userGuid))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The banner is hidden immediately even if the options writer is unavailable, but then the
        /// dismissal is not stored and may return. The UTC timestamp is written under the all-users
        /// key, so the banner is dismissed for every user.
        /// </summary>
        private void ClosePromo()
        {
            IsPromoVisible = false;

            IOptionsWriter optionsWriter = DXP.GlobalVars.Client.GetOptionsManager()?.GetGlobalOptionsWriter("VersionControl");
            if (optionsWriter == null)
            {
                return;
            }

            optionsWriter.WriteString(SectionNameUserClosedProjectHistoryPromotionBanner, OptionNameAllUsers, DateTime.UtcNow.ToString("u"));
        }

        /// <summary>
        /// Does nothing for a null or empty URL; otherwise starts it through
        /// ProcessHelper.SafeStartProcess.
        /// </summary>
        private void OpenUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                ProcessHelper.SafeStartProcess(url);
            }
        }

    }
}
