/*
 * Keeps one list of local and server template entries and shows it through two filtered, sorted
 * and grouped views: all templates, and only the defaults. RefreshServerTemplates,
 * RefreshLocalTemplates and RetreiveDefaults each start an asynchronous load and raise a shared
 * loading counter that disables the UI. Their callbacks rebuild the affected part of the list,
 * reapply saved and in-session defaults through ApplyDefaults, and lower the counter again.
 * Commands call TemplateManager and then reload only the kinds they changed. SetStateControls
 * reads preferences and starts all three loads, GetModified reports unsaved changes, and
 * GetStateControls writes them back. Server defaults get a display path built from the vault name,
 * the folder chain and the item name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.FileDialogs;
using Melnotro.Dxp.Classes;
using Melnotro.TemplateManager.Common;
using Consts = Melnotro.TemplateManager.Common.Consts;
using Melnotro.TemplateManager.Common.Interfaces;
using Rt_EDMS;
using RT_Workspace;

namespace Melnotro.TemplateManager.ViewModels
{
    public partial class TemplatesViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Placeholder texts written into TemplatePath of a server default while its folder path is
        /// pending, or when its link data is incomplete or its folder cannot be found.
        /// </summary>
        private const string CheckingLinkStatus = "Checking link...";
        private const string WrongLinkStatus = "Wrong item reference";

        /// <summary>
        /// Exactly one of these three texts is chosen by LoadingErrorMessage, depending on which of
        /// the two error flags are set.
        /// </summary>
        private const string LoadingLocalErrorMessage = "Loading local templates error. Please try again.";
        private const string LoadingServerErrorMessage = "Loading server templates error. Please check connection and try again.";
        private const string LoadingServerLocalErrorMessage = "Loading server and local templates error. Please check connection and try again.";

        /// <summary>
        /// Every TTemplateKind value, used as the request set when a refresh is called without an
        /// explicit kinds array.
        /// </summary>
        private readonly TTemplateKind[] allKinds = (TTemplateKind[])Enum.GetValues(typeof(TTemplateKind));

        /// <summary>
        /// The constructor casts the injected ITemplateManager to this concrete type, so any other
        /// implementation causes an InvalidCastException at construction.
        /// </summary>
        private readonly TemplateManager templateManager;
        /// <summary>
        /// Null when the global workspace is missing; every use goes through ?. and falls back to
        /// tsLocal or a null path.
        /// </summary>
        private readonly IWorkspacePreferences preferences;

        /// <summary>
        /// Filled only when the lifecycle feature is available; CreateTemplate looks up each server
        /// revision's state name and colour here.
        /// </summary>
        private List<IULB_LifeCycleState> lifeCycleStates;
        /// <summary>
        /// Set around programmatic source changes so the SelectedTemplateSource setter skips its
        /// save-and-refresh logic.
        /// </summary>
        private bool isProgramChange;
        /// <summary>
        /// Becomes true on any change to defaults in this session, feeds GetModified, and is
        /// cleared when the state is saved or reloaded.
        /// </summary>
        private bool defaultsModified;

        /// <summary>
        /// Pending request handles, kept so ClearAsyncResults can cancel their callbacks; each
        /// callback sets its handle back to null when it finishes successfully.
        /// </summary>
        private ITemplatesAsyncResult asyncServerTemplatesResult;
        /// <summary>
        /// Holds the kinds of the server request being completed; the server callback assigns it
        /// again just before handling the result.
        /// </summary>
        private TTemplateKind[] asyncServerTemplatesResultKinds;
        private ITemplatesAsyncResult asyncLocalTemplatesResult;
        private TTemplateKind[] asyncLocalTemplatesResultKinds;
        private ITemplatesAsyncResult asyncDefaultTemplatesResult;

        /// <summary>
        /// Master list behind both grids; local and server entries live here together and are told
        /// apart by Location.
        /// </summary>
        private List<TemplateInfoViewModel> templates = new List<TemplateInfoViewModel>();
        /// <summary>
        /// Footprints picked through ChooseTemplateFromServer; they are added back to templates
        /// after every server refresh that includes the footprint kind.
        /// </summary>
        private List<TemplateInfoViewModel> footprintsFromServer = new List<TemplateInfoViewModel>();
        /// <summary>
        /// Caches only successful vault lookups, so an unknown GUID is queried again on every call.
        /// </summary>
        private Dictionary<string, IEDMS_Vault> guidVaultCache = new Dictionary<string, IEDMS_Vault>();
        /// <summary>
        /// Folder sets per vault collected by OnFoldersResult; only the first set stored for a
        /// vault is kept.
        /// </summary>
        private Dictionary<IEDMS_Vault, HashSet<IULB_Folder>> vaultFoldersCache = new Dictionary<IEDMS_Vault, HashSet<IULB_Folder>>();
        /// <summary>
        /// Local defaults remembered when the source switches from local to server, so they can be
        /// restored when local is shown again or still saved by GetStateControls.
        /// </summary>
        private List<TemplateInfoViewModel> localDefaultsBeforeHide = new List<TemplateInfoViewModel>();
        /// <summary>
        /// Defaults as last loaded from, or written to, settings; every load callback reapplies
        /// them, creating entries that are not in the list.
        /// </summary>
        private List<TemplateInfoViewModel> defaultsFromSettings = new List<TemplateInfoViewModel>();
        /// <summary>
        /// Pending folder requests; OnFoldersResult removes each one it handles and
        /// ClearAsyncResults cancels the rest.
        /// </summary>
        private List<IULB_FoldersResult> asyncFoldersResults = new List<IULB_FoldersResult>();

        #region Commands

        /// <summary>
        /// Each command is created lazily on first access of its property and reused afterwards.
        /// </summary>
        private ICommand selectTemplatesFolderCommand;
        private ICommand refreshCommand;
        private ICommand setAsDefaultCommand, setAsDefaultMenuCommand, replaceDefaultCommand;
        private ICommand addTemplateCommand, addDefaultFromDiskCommand, addDefaultFromServerCommand, migrateCommand;
        private ICommand uploadTemplateFromDiskCommand, editCommand, deleteCommand, uploadNewTemplateRevisionCommand;
        private ICommand chooseTemplateFromServerCommand, cloneCommand, downloadCommand, changeStateCommand, historyCommand, propertiesCommand;

        #endregion Commands

        public TemplatesViewModel(ITemplateManager itemplateManager)
        {
            // The cast gives access to members that are not on the interface.
            templateManager = (TemplateManager)itemplateManager;
            // Null when there is no workspace; GetModified and the state methods then fall back to
            // tsLocal and a null folder path.
            preferences = EDP.GlobalVars.EDPWorkspace?.DM_Preferences();
            // Fixed choice list for the source selector, local first.
            TemplateSources = new List<TTemplateSource> { TTemplateSource.tsLocal, TTemplateSource.tsServer };
        }

        /// <summary>
        /// Avaible template sources
        /// </summary>
        public List<TTemplateSource> TemplateSources { get; private set; }

        private TTemplateSource selectedTemplateSource;
        /// <summary>
        /// Selected template source
        /// </summary>
        public TTemplateSource SelectedTemplateSource
        {
            get
            {
                return selectedTemplateSource;
            }

            set
            {
                // The old value is compared before Set overwrites it, because the transition flags
                // below depend on it.
                bool changed = selectedTemplateSource != value;

                // A local-to-server switch is the "hide" case and a server-to-local switch is the
                // "show again" case; any other change sets neither flag.
                bool hideLocalEvent = selectedTemplateSource == TTemplateSource.tsLocal && value == TTemplateSource.tsServer;
                // This flag is stored even during programmatic changes; OnLocalTemplatesResult
                // reads it and clears it after restoring the saved local defaults.
                isLocalShowedAfterHide = selectedTemplateSource == TTemplateSource.tsServer && value == TTemplateSource.tsLocal;

                Set(ref selectedTemplateSource, value);

                if (changed && !isProgramChange)
                {
                    // hide local templates, save local defaults
                    if (hideLocalEvent)
                    {
                        // A snapshot is needed because server refreshes that run while local
                        // entries are hidden can replace these defaults;
                        // GetSavedBeforeHideLocalDefaults later drops any whose kind has a server
                        // default by then.
                        localDefaultsBeforeHide = templates.Where(t => t.IsDefault && t.Location == TemplateLocation.Local).ToList();
                    }

                    if (isLocalShowedAfterHide)
                    {
                        // show local templates and move all defaults to server
                        RefreshLocalTemplates(TemplatesFolderPath);
                        // RefreshCollections is skipped here because the local load callback runs
                        // ApplyDefaults, which ends with RefreshCollections.
                        return;
                    }

                    // Only the grid filters depend on the source here, so rebuilding the views is
                    // enough to hide or show local entries.
                    RefreshCollections();
                }
            }
        }

        private bool isDefaultsMode;
        /// <summary>
        /// Is defaults selected on "Templates for New Documents" tab
        /// </summary>
        public bool IsDefaultsMode
        {
            get
            {
                return isDefaultsMode;
            }

            set
            {
                // Edit and Delete read this flag to choose between the templates selection and the
                // defaults selection.
                Set(ref isDefaultsMode, value);
            }
        }

        /// <summary>
        /// Is lifecycle feature available
        /// </summary>
        public bool IsLifecycleAvailable { get; private set; }

        public ICollectionView Templates { get; private set; }

        public ICollectionView Defaults { get; private set; }

        private TemplateInfoViewModel currentTemplateInfo;
        /// <summary>
        /// Current selected template
        /// </summary>
        public TemplateInfoViewModel CurrentTemplateInfo
        {
            get
            {
                return currentTemplateInfo;
            }

            set
            {
                // The menu visibility and connection properties are computed from the current
                // template, so they are raised here as well.
                Set(ref currentTemplateInfo, value);
                OnPropertyChanged(nameof(IsLocalMenuVisible));
                OnPropertyChanged(nameof(IsServerMenuVisible));
                OnPropertyChanged(nameof(IsCurrentTemplateInfoConnected));
            }
        }

        private List<TemplateInfoViewModel> selectedTemplateInfos = new List<TemplateInfoViewModel>();
        /// <summary>
        /// Current selected template raw
        /// </summary>
        public List<TemplateInfoViewModel> SelectedTemplateInfos
        {
            get
            {
                return selectedTemplateInfos;
            }

            set
            {
                // IsSingleSelectedTemplate depends on the selection count, so the binding is
                // notified as well.
                Set(ref selectedTemplateInfos, value);
                OnPropertyChanged(nameof(IsSingleSelectedTemplate));
            }
        }

        /// <summary>
        /// Is single template selected
        /// </summary>
        public bool IsSingleSelectedTemplate
        {
            get
            {
                // Requires both a one-item selection and a current item, because the two are set
                // separately by the view.
                return SelectedTemplateInfos.Count == 1 && CurrentTemplateInfo != null;
            }
        }

        private TemplateInfoViewModel currentDefaultTemplate;
        /// <summary>
        /// Current selected default template
        /// </summary>
        public TemplateInfoViewModel CurrentDefaultTemplate
        {
            get
            {
                return currentDefaultTemplate;
            }

            set
            {
                Set(ref currentDefaultTemplate, value);
            }
        }

        private List<TemplateInfoViewModel> selectedDefaultTemplates = new List<TemplateInfoViewModel>();
        /// <summary>
        /// Current selected default template raw
        /// </summary>
        public List<TemplateInfoViewModel> SelectedDefaultTemplates
        {
            get
            {
                return selectedDefaultTemplates;
            }

            set
            {
                Set(ref selectedDefaultTemplates, value);
                OnPropertyChanged(nameof(IsSingleSelectedDefault));
            }
        }

        public bool IsSingleSelectedDefault
        {
            get
            {
                // Same rule as IsSingleSelectedTemplate, applied to the defaults grid.
                return SelectedDefaultTemplates.Count == 1 && CurrentDefaultTemplate != null;
            }
        }

        private bool isLoaded;
        /// <summary>
        /// Is module loaded
        /// </summary>
        public bool IsLoaded
        {
            get
            {
                return isLoaded;
            }

            set
            {
                Set(ref isLoaded, value);
            }
        }

        private bool isUiDisabled;
        /// <summary>
        /// Is UI disabled(non modal)
        /// </summary>
        public bool IsUiDisabled
        {
            get
            {
                return isUiDisabled;
            }

            set
            {
                Set(ref isUiDisabled, value);
            }
        }

        /// <summary>
        /// Is current template's vault connected
        /// </summary>
        public bool IsCurrentTemplateInfoConnected
        {
            get
            {
                // True only for one selected template whose vault is the logged-in one;
                // CreateTemplate sets IsVaultConnected by comparing vault GUIDs.
                return IsSingleSelectedTemplate && IsConnected && CurrentTemplateInfo.IsVaultConnected;
            }
        }

        private string templatesFolderPath;
        /// <summary>
        /// Path for local templates folder(if empty - search from install folder)
        /// </summary>
        public string TemplatesFolderPath
        {
            get
            {
                return templatesFolderPath;
            }

            set
            {
                Set(ref templatesFolderPath, value);
            }
        }

        private bool isConnected;
        /// <summary>
        /// Is vault connected
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return isConnected;
            }

            private set
            {
                // IsCurrentTemplateInfoConnected depends on this value, so its binding is
                // refreshed here too.
                Set(ref isConnected, value);
                OnPropertyChanged(nameof(IsCurrentTemplateInfoConnected));
            }
        }
        private bool isLoadingServerError;
        public bool IsLoadingServerError
        {
            get
            {
                return isLoadingServerError;
            }

            private set
            {
                // The combined error flag and the message are computed, so both are raised
                // whenever either error flag changes.
                Set(ref isLoadingServerError, value);
                OnPropertyChanged(nameof(IsLoadingError));
                OnPropertyChanged(nameof(LoadingErrorMessage));
            }
        }

        private bool isLoadingLocalError;
        public bool IsLoadingLocalError
        {
            get
            {
                return isLoadingLocalError;
            }

            private set
            {
                Set(ref isLoadingLocalError, value);
                OnPropertyChanged(nameof(IsLoadingError));
                OnPropertyChanged(nameof(LoadingErrorMessage));
            }
        }

        public string LoadingErrorMessage
        {
            get
            {
                // For example, server error true and local error false gives the server-only text;
                // both false gives an empty string.
                if (IsLoadingServerError)
                {
                    if (IsLoadingLocalError)
                    {
                        return LoadingServerLocalErrorMessage;
                    }

                    return LoadingServerErrorMessage;
                }

                if (IsLoadingLocalError)
                {
                    return LoadingLocalErrorMessage;
                }

                return string.Empty;
            }
        }

        public bool IsLoadingError => IsLoadingServerError || IsLoadingLocalError;

        /// <summary>
        /// Is server item menu visible
        /// </summary>
        public bool IsServerMenuVisible
        {
            get
            {
                return IsSingleSelectedTemplate &&
                        CurrentTemplateInfo.Location == TemplateLocation.Server;
            }
        }

        /// <summary>
        /// Is local item menu visible
        /// </summary>
        public bool IsLocalMenuVisible
        {
            get
            {
                return IsSingleSelectedTemplate &&
                        CurrentTemplateInfo.Location == TemplateLocation.Local;
            }
        }

        /// <summary>
        /// Select templates folder command
        /// </summary>
        public ICommand SelectTemplatesFolderCommand
        {
            get
            {
                // The CanExecute lambdas are evaluated by WPF, so these commands disable
                // themselves while a load is running.
                return selectTemplatesFolderCommand ?? (selectTemplatesFolderCommand = new SimpleCommand(SelectTemplatesFolder, () => !IsUiDisabled));
            }
        }

        /// <summary>
        /// Refresh command
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return refreshCommand ?? (refreshCommand = new SimpleCommand(Refresh, () => !IsUiDisabled));
            }
        }

        /// <summary>
        /// SetAsDefault command
        /// </summary>
        public ICommand SetAsDefaultCommand
        {
            get
            {
                return setAsDefaultCommand ?? (setAsDefaultCommand = new SimpleCommand(SetAsDefault, () => !IsUiDisabled));
            }
        }

        /// <summary>
        /// SetAsDefaultMenu command
        /// </summary>
        public ICommand SetAsDefaultMenuCommand
        {
            get
            {
                // Unlike SetAsDefaultCommand, this command's CanExecute applies the full
                // set-as-default rules.
                return setAsDefaultMenuCommand ?? (setAsDefaultMenuCommand = new SimpleCommand(SetAsDefaultMenu, SetAsDefaultMenuCanExecute));
            }
        }

        /// <summary>
        /// ReplaceDefault command
        /// </summary>
        public ICommand ReplaceDefaultCommand
        {
            get
            {
                return replaceDefaultCommand ?? (replaceDefaultCommand = new SimpleCommand(ReplaceDefault, () => !IsUiDisabled));
            }
        }

        /// <summary>
        /// AddTemplate command
        /// </summary>
        public ICommand AddTemplateCommand
        {
            get
            {
                return addTemplateCommand ?? (addTemplateCommand = new RelayCommand<TTemplateKind>(AddTemplate, k => !IsUiDisabled));
            }
        }

        /// <summary>
        /// AddDefaultFromDisk command
        /// </summary>
        public ICommand AddDefaultFromDiskCommand
        {
            get
            {
                return addDefaultFromDiskCommand ?? (addDefaultFromDiskCommand = new RelayCommand<TTemplateKind>(AddDefaultFromDisk, k => !IsUiDisabled));
            }
        }

        /// <summary>
        /// AddDefaultFromServer command
        /// </summary>
        public ICommand AddDefaultCommand
        {
            get
            {
                return addDefaultFromServerCommand ?? (addDefaultFromServerCommand = new RelayCommand<TTemplateKind>(AddDefaultFromServer, k => !IsUiDisabled));
            }
        }

        /// <summary>
        /// Migrate command
        /// </summary>
        public ICommand MigrateCommand
        {
            get
            {
                // Needs a single selection because Migrate reads CurrentTemplateInfo's path and
                // kind.
                return migrateCommand ?? (migrateCommand = new SimpleCommand(Migrate, () => IsSingleSelectedTemplate && !IsUiDisabled));
            }
        }

        /// <summary>
        /// UploadTemplateFromDisk command
        /// </summary>
        public ICommand UploadTemplateFromDiskCommand
        {
            get
            {
                return uploadTemplateFromDiskCommand ?? (uploadTemplateFromDiskCommand = new SimpleCommand(UploadTemplateFromDisk, () => !IsUiDisabled));
            }
        }

        /// <summary>
        /// Edit command
        /// </summary>
        public ICommand EditCommand
        {
            get
            {
                return editCommand ?? (editCommand = new SimpleCommand(Edit, EditCanExecute));
            }
        }

        /// <summary>
        /// Delete command
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                return deleteCommand ?? (deleteCommand = new SimpleCommand(Delete, DeleteCanExecute));
            }
        }

        /// <summary>
        /// UploadNewTemplateRevision command
        /// </summary>
        public ICommand UploadNewTemplateRevisionCommand
        {
            get
            {
                return uploadNewTemplateRevisionCommand ?? (uploadNewTemplateRevisionCommand = new SimpleCommand(UploadNewTemplateRevision, () => !IsUiDisabled && IsCurrentTemplateInfoConnected));
            }
        }

        /// <summary>
        /// ChooseTemplateFromServer command
        /// </summary>
        public ICommand ChooseTemplateFromServerCommand
        {
            get
            {
                return chooseTemplateFromServerCommand ?? (chooseTemplateFromServerCommand = new SimpleCommand(ChooseTemplateFromServer, () => !IsUiDisabled));
            }
        }

        /// <summary>
        /// Clone command
        /// </summary>
        public ICommand CloneCommand
        {
            get
            {
                // Netlist templates are excluded from cloning; Edit likewise rejects server
                // netlists.
                return cloneCommand ?? (cloneCommand = new SimpleCommand(Clone, () => !IsUiDisabled && IsCurrentTemplateInfoConnected && CurrentTemplateInfo.Kind != TTemplateKind.tkNetlist));
            }
        }

        /// <summary>
        /// Download command
        /// </summary>
        public ICommand DownloadCommand
        {
            get
            {
                return downloadCommand ?? (downloadCommand = new SimpleCommand(Download, () => !IsUiDisabled && IsCurrentTemplateInfoConnected));
            }
        }

        /// <summary>
        /// ChangeState command
        /// </summary>
        public ICommand ChangeStateCommand
        {
            get
            {
                // Also requires the lifecycle feature, which SetStateControls checks on each load.
                return changeStateCommand ?? (changeStateCommand = new SimpleCommand(ChangeState, () => !IsUiDisabled && IsCurrentTemplateInfoConnected && IsLifecycleAvailable));
            }
        }

        /// <summary>
        /// History command
        /// </summary>
        public ICommand HistoryCommand
        {
            get
            {
                return historyCommand ?? (historyCommand = new SimpleCommand(History, () => !IsUiDisabled && IsCurrentTemplateInfoConnected));
            }
        }

        /// <summary>
        /// Properties command
        /// </summary>
        public ICommand PropertiesCommand
        {
            get
            {
                return propertiesCommand ?? (propertiesCommand = new SimpleCommand(Properties, () => !IsUiDisabled && IsCurrentTemplateInfoConnected));
            }
        }

        #region CommandsExecute

        private void SelectTemplatesFolder()
        {
            // selecting templates folder
            if (FolderChooserDialog.Show(TemplatesFolderPath, out string selectedTemplatesFolderPath))
            {
                TemplatesFolderPath = selectedTemplatesFolderPath;
            }
        }

        private void SetAsDefault()
        {
            // This command's CanExecute checks only IsUiDisabled, so the complete rules are
            // checked here before the shared action runs.
            if (!SetAsDefaultMenuCanExecute())
            {
                return;
            }

            SetAsDefaultMenu();
        }

        private void SetAsDefaultMenu()
        {
            // Marked before the call so that GetModified sees the change even if nothing else in
            // the list moves.
            defaultsModified = true;

            // set selected template as default
            ApplyDefaults(new List<TemplateInfoViewModel> { CurrentTemplateInfo }, false);

            RefreshCollections();
        }

        private bool SetAsDefaultMenuCanExecute()
        {
            // The template must be single, not already default, applicable and of an allowed kind;
            // a server template also needs its vault connected, while a local one does not.
            return !IsUiDisabled &&
                IsSingleSelectedTemplate &&
                !CurrentTemplateInfo.IsDefault &&
                CurrentTemplateInfo.IsApplicable &&
                !Consts.DisabledForSetAsDefaultKinds.Contains(CurrentTemplateInfo.Kind) &&
                (CurrentTemplateInfo.Location == TemplateLocation.Local ||
                IsCurrentTemplateInfoConnected);
        }

        private void Refresh()
        {
            // Both loads raise the loading counter, so the UI stays disabled until both callbacks
            // have run; for example the counter goes 0→1→2, then 2→1→0.
            RefreshServerTemplates(forceRefresh: true);
            RefreshLocalTemplates(TemplatesFolderPath);
        }

        private void ReplaceDefault()
        {
            // Needs one selected default, because its kind, location and GUIDs choose the
            // replacement dialog.
            if (!IsSingleSelectedDefault)
            {
                return;
            }

            // replace current default
            if (CurrentDefaultTemplate.Location == TemplateLocation.Local)
            {
                AddDefaultFromDisk(CurrentDefaultTemplate.Kind);
                return;
            }

            // The current vault and item GUIDs are passed so the server chooser can start from the
            // current default.
            AddDefaultTemplateFromServer(CurrentDefaultTemplate.Kind, CurrentDefaultTemplate.VaultGUID, CurrentDefaultTemplate.ItemGUID);
        }

        private void AddTemplate(TTemplateKind kind)
        {
            // May log in and start a full server refresh first; returns false when login is not
            // possible.
            if (!CheckConnection())
            {
                return;
            }

            // add new template on server
            templateManager.AddNewTemplate(kind, out bool success);

            // Only the added kind is reloaded, and the existing cache is bypassed.
            if (success)
            {
                RefreshServerTemplates(forceRefresh: true, kinds: new TTemplateKind[] { kind });
            }
        }

        private void AddDefaultFromDisk(TTemplateKind kind)
        {
            // add default from disk
            var templateInfoSelected = templateManager.ChooseDefaultTemplateFromDisk(kind);

            // A null result means the dialog was cancelled, and nothing changes.
            if (templateInfoSelected != null)
            {
                defaultsModified = true;

                // createIfNotFound is true so that a file not in the current list is still added
                // and shown as the default.
                ApplyDefaults(new List<TemplateInfoViewModel> { CreateTemplate(templateInfoSelected) }, true);

                RefreshCollections();
            }
        }

        private void AddDefaultFromServer(TTemplateKind kind)
        {
            AddDefaultTemplateFromServer(kind);
        }

        /// <summary>
        /// The GUID parameters default to empty strings for a fresh choice; ReplaceDefault passes
        /// the current default's values.
        /// </summary>
        private void AddDefaultTemplateFromServer(TTemplateKind kind, string currentVauldGuid = "", string currentItemGuid = "")
        {
            if (!CheckConnection())
            {
                return;
            }

            // add default from server
            var templateInfoSelected = templateManager.ChooseDefaultTemplateFromServer(kind, currentVauldGuid, currentItemGuid);

            if (templateInfoSelected != null)
            {
                defaultsModified = true;

                // Same flow as AddDefaultFromDisk: a chosen server template missing from the list
                // is inserted and made the default for its kind.
                ApplyDefaults(new List<TemplateInfoViewModel> { CreateTemplate(templateInfoSelected) }, true);

                RefreshCollections();
            }
        }

        private void Migrate()
        {
            if (!CheckConnection())
            {
                return;
            }

            // run dialog for migration
            if (templateManager.MigrateTemplate(CurrentTemplateInfo.TemplatePath, CurrentTemplateInfo.Kind))
            {
                // Reloads only the migrated template's kind from the server.
                RefreshServerTemplates(forceRefresh: true, kinds: new TTemplateKind[] { CurrentTemplateInfo.Kind });
            }
        }

        private void UploadTemplateFromDisk()
        {
            if (!CheckConnection())
            {
                return;
            }

            // upload templates on server
            if (templateManager.UploadTemplateFromDisk())
            {
                // The uploaded kinds are not known here, so every kind is reloaded.
                RefreshServerTemplates(forceRefresh: true);
            }
        }

        private void Edit()
        {
            // Server templates open by revision GUID, local ones by file path; any other location
            // does nothing.
            switch (CurrentTemplateInfo.Location)
            {
                case TemplateLocation.Server:
                    templateManager.EditServerTemplate(CurrentTemplateInfo.RevisionGUID, false);
                    break;
                case TemplateLocation.Local:
                    templateManager.EditLocalTemplate(CurrentTemplateInfo.TemplatePath);
                    break;
            }
        }

        private bool EditCanExecute()
        {
            // Editing is turned off in defaults mode and for server netlists; a server template
            // also needs its vault connected.
            return !IsUiDisabled &&
                    !IsDefaultsMode &&
                    IsSingleSelectedTemplate &&
                    !(CurrentTemplateInfo.Location == TemplateLocation.Server && CurrentTemplateInfo.Kind == TTemplateKind.tkNetlist) &&
                    (CurrentTemplateInfo.Location == TemplateLocation.Local || IsCurrentTemplateInfoConnected);
        }

        private void Delete()
        {
            // In defaults mode a delete only clears the default flag; the template itself stays.
            if (IsDefaultsMode)
            {
                DeleteDefault();
                return;
            }

            DeleteTemplate();
        }

        private bool DeleteCanExecute()
        {
            if (IsUiDisabled)
            {
                return false;
            }

            // The same rules apply to whichever grid is active.
            List<TemplateInfoViewModel> selectedTemplates = IsDefaultsMode ? SelectedDefaultTemplates : SelectedTemplateInfos;

            if (selectedTemplates.Count == 0)
            {
                return false;
            }

            // For example, one local and one server template while connected fails the second
            // check below, because the local one is not a server entry; mixed selections cannot be
            // deleted.
            bool allSelectedLocal = selectedTemplates.All(t => t.Location == TemplateLocation.Local);

            if (!allSelectedLocal)
            {
                if (!IsConnected)
                {
                    // some selected on server, but not connected
                    return false;
                }

                // Every selected item must be a server template from the logged-in vault.
                if (!selectedTemplates.All(t => t.Location == TemplateLocation.Server && t.IsVaultConnected))
                {
                    // some selected are on server and from different vault
                    return false;
                }
            }

            return true;
        }

        private void DeleteDefault()
        {
            // Unmarking is kept in memory only; the change reaches settings when GetStateControls
            // runs.
            defaultsModified = true;

            foreach (var def in SelectedDefaultTemplates)
            {
                // Clearing the flag removes the entry from the defaults view after the refresh
                // below, while it stays in the templates list.
                def.IsDefault = false;
            }

            RefreshCollections();
        }

        private void DeleteTemplate()
        {
            // The selection is split by location because the two kinds are deleted through
            // different TemplateManager calls.
            var localForDelete = SelectedTemplateInfos.Where(t => t.Location == TemplateLocation.Local).ToList();
            var serverForDelete = SelectedTemplateInfos.Where(t => t.Location == TemplateLocation.Server).ToList();

            DeleteLocalTemplates(localForDelete);
            DeleteServerTemplates(serverForDelete);
        }

        private void DeleteLocalTemplates(List<TemplateInfoViewModel> localTemplatesForDelete)
        {
            // Local templates are identified only by file path for deletion.
            var templatesPathsForDelete = localTemplatesForDelete.Select(t => t.TemplatePath).ToList();

            if (templateManager.DeleteLocalTemplates(templatesPathsForDelete))
            {
                // The cache is invalidated once per kind, even when several deleted templates
                // share it.
                var processedKinds = new List<TTemplateKind>();

                foreach (var template in localTemplatesForDelete)
                {
                    if (!processedKinds.Contains(template.Kind))
                    {
                        templateManager.InvalidateCache(TTemplateSource.tsLocal, template.Kind);

                        processedKinds.Add(template.Kind);
                    }

                    // Local entries are removed directly from the list instead of being reloaded.
                    templates.Remove(template);

                    // Deleting a template that was a default changes the saved defaults, so the
                    // state is marked modified.
                    if (template.IsDefault)
                    {
                        defaultsModified = true;
                    }
                }

                RefreshCollections();
            }
        }

        private void DeleteServerTemplates(List<TemplateInfoViewModel> serverTemplatesForDelete)
        {
            // The GUID and HRID lists are built in the same order, so the two lists pair up by
            // index.
            var templateItemDeleteGUIDs = serverTemplatesForDelete.Select((t) => t.ItemGUID).ToList();
            var templateItemDeleteHRIDs = serverTemplatesForDelete.Select((t) => t.ItemHRID).ToList();

            if (templateManager.DeleteServerTemplates(templateItemDeleteGUIDs, templateItemDeleteHRIDs))
            {
                var processedKinds = new List<TTemplateKind>();

                foreach (var template in serverTemplatesForDelete)
                {
                    // Each affected kind has its cache invalidated and is reloaded from the server
                    // once.
                    if (!processedKinds.Contains(template.Kind))
                    {
                        templateManager.InvalidateCache(TTemplateSource.tsServer, template.Kind);

                        // Each reload raises the loading counter; its callback lowers it again.
                        RefreshServerTemplates(forceRefresh: true, kinds: new TTemplateKind[] { template.Kind });

                        processedKinds.Add(template.Kind);
                    }

                    // Only checked until a change has been found; the default counts as lost when
                    // no entry with the same vault and item GUID remains in the list.
                    if (!defaultsModified && template.IsDefault)
                    {
                        var existingDefault = GetExistingTemplate(template);
                        if (existingDefault == null)
                        {
                            defaultsModified = true;
                        }
                    }
                }
            }
        }

        private void UploadNewTemplateRevision()
        {
            if (templateManager.UploadNewTemplateRevision(CurrentTemplateInfo.ItemGUID,
                                                            CurrentTemplateInfo.RevisionGUID,
                                                            CurrentTemplateInfo.FolderGUID,
                                                            CurrentTemplateInfo.Kind))
            {
                // if cloned templates, it becomes not default after clone
                TemplateInfoViewModel old = CurrentTemplateInfo;
                // The reference is kept because the refresh replaces the list entries for this
                // kind.
                RefreshServerTemplates(forceRefresh: true, kinds: new TTemplateKind[] { CurrentTemplateInfo.Kind });

                // set cloned footprint as default
                if (old.Kind == TTemplateKind.tkFootprint)
                {
                    // createIfNotFound is false, so the default is set only when an entry with the
                    // same vault and item GUID exists in the list.
                    ApplyDefaults(new List<TemplateInfoViewModel> { old }, false);
                    defaultsModified = true;
                }
            }
        }

        private void ChooseTemplateFromServer()
        {
            if (!CheckConnection())
            {
                return;
            }

            // select footprint from server
            var ti = templateManager.ChooseTemplateFromServer(TTemplateKind.tkFootprint);

            // A null result means the dialog was cancelled; a revision that is already listed is
            // ignored to avoid a duplicate.
            if (ti != null && !templates.Any(t => t.RevisionGUID == ti.ItemRevisionGUID()))
            {
                var selectedFootprint = CreateTemplate(ti);
                // Stored separately so the server footprint refresh adds it back after rebuilding
                // the list.
                footprintsFromServer.Add(selectedFootprint);

                // No forced refresh: the footprint list is rebuilt from the existing cache, and
                // the callback adds the chosen footprint again.
                RefreshServerTemplates(forceRefresh: false, kinds: new TTemplateKind[] { TTemplateKind.tkFootprint });

                // pretend that the selected footprint is a default one
                ApplyDefaults(new List<TemplateInfoViewModel> { selectedFootprint }, false);

                defaultsModified = true;
            }
        }

        private void Clone()
        {
            // The same call as Edit for a server template, with the second argument set to true.
            templateManager.EditServerTemplate(CurrentTemplateInfo.RevisionGUID, true);
        }

        private void Download()
        {
            templateManager.DownloadServerTemplate(CurrentTemplateInfo.RevisionGUID);
        }

        private void ChangeState()
        {
            // The list is reloaded only when the state change reports success.
            if (templateManager.ChangeStateServerTemplate(CurrentTemplateInfo.RevisionGUID))
            {
                RefreshServerTemplates(forceRefresh: true, kinds: new TTemplateKind[] { CurrentTemplateInfo.Kind });
            }
        }

        private void History()
        {
            templateManager.OpenHistoryServerTemplate(CurrentTemplateInfo.ItemGUID);
        }

        private void Properties()
        {
            // All kinds are reloaded because the edited properties may affect any entry.
            if (templateManager.EditPropertiesServerTemplate(CurrentTemplateInfo.ItemGUID))
            {
                RefreshServerTemplates(forceRefresh: true);
            }
        }

        #endregion CommandsExecute

        #region Help

        private bool CheckConnection()
        {
            if (IsConnected)
            {
                return true;
            }

            // A null server manager counts as a failed login.
            bool isLoggedin = EDP.Utils.GetDXPServerManager()?.LoginWithWorkspace(string.Empty) ?? false;

            if (isLoggedin)
            {
                // The connection status is updated first so that the reloaded entries get the
                // right IsVaultConnected value in CreateTemplate.
                SetConnectionStatus();

                RefreshServerTemplates(forceRefresh: true);
            }

            return isLoggedin;
        }

        private TemplateInfoViewModel CreateTemplate(ITemplateInfo templateInfo)
        {
            // Local entries are returned as wrapped; only server entries get vault and lifecycle
            // details.
            TemplateInfoViewModel template = new TemplateInfoViewModel(templateInfo);

            if (template.Location == TemplateLocation.Server)
            {
                IEDMS_Vault vault = GetVaultByGUID(template.VaultGUID);

                if (vault != null)
                {
                    // The vault's readable name becomes LocationName, which both views group by.
                    template.LocationName = vault.GetHRID();

                    // False when no vault is logged in, because the null-conditional comparison
                    // then yields null against the GUID.
                    template.IsVaultConnected = loggedinVault?.GetVaultGUID() == template.VaultGUID;
                }

                if (IsLifecycleAvailable)
                {
                    // The state stays blank when the state list is not loaded or holds no matching
                    // GUID.
                    IULB_LifeCycleState lifeCycleState = lifeCycleStates?.FirstOrDefault(s => s.GetGUID() == template.RevisionStateGUID);

                    if (lifeCycleState != null)
                    {
                        template.RevisionState = lifeCycleState.GetHRID();
                        // The colour from the state is turned into a hex string by Utils and
                        // prefixed with '#' for use in HTML-style bindings.
                        template.RevisionStateHtmlColor = "#" + Utils.GetRevisionStateTrueColor(lifeCycleState.GetTextColor());
                    }
                }
            }

            return template;
        }

        private void SetLoadingStatus()
        {
            // The UI is disabled only on the first pending load; nested loads just raise the
            // count.
            if (loadingCounter == 0)
            {
                IsUiDisabled = true;
            }

            loadingCounter++;
        }

        private void ResetLoadingStatus()
        {
            // Clamped at zero, so an extra reset cannot make later loads re-enable the UI too
            // early.
            loadingCounter--;

            // For example, a reset with the counter already at zero leaves it at 0 and the UI
            // enabled.
            if (loadingCounter < 0)
            {
                loadingCounter = 0;
            }

            if (loadingCounter == 0)
            {
                IsUiDisabled = false;
            }
        }

        /// <summary>
        /// Count of loads started and not yet completed; IsUiDisabled is true exactly while it is
        /// above zero.
        /// </summary>
        private int loadingCounter;

        /// <summary>
        /// Set by the SelectedTemplateSource setter on a server-to-local switch and consumed by
        /// OnLocalTemplatesResult.
        /// </summary>
        private bool isLocalShowedAfterHide;

        private void RefreshServerTemplates(bool forceRefresh, TTemplateKind[] kinds = null)
        {
            SetLoadingStatus();

            // A null kinds array requests every kind.
            var requestKinds = kinds ?? allKinds;
            asyncServerTemplatesResultKinds = requestKinds;
            asyncServerTemplatesResult = templateManager.AsyncGetServerTemplateListForEditing(new TTemplateKindSet(requestKinds), forceRefresh, r =>
            {
                // Assigned again inside the callback so the handler sees this request's kinds even
                // when a later request overwrote the field.
                asyncServerTemplatesResultKinds = requestKinds;
                OnServerTemplatesResult(r);
            });
        }

        /// <summary>
        /// Completes a server load started by RefreshServerTemplates. It only reads
        /// asyncServerTemplatesResultKinds, which holds the kinds of the request being completed. Every
        /// exit path calls ResetLoadingStatus so that the matching SetLoadingStatus call is
        /// balanced.
        /// </summary>
        private void OnServerTemplatesResult(ITemplatesAsyncResult result)
        {
            if (!result.IsSuccess())
            {
                // The error is shown only while connected; a failed load while offline is left
                // silent.
                if (IsConnected)
                {
                    IsLoadingServerError = true;
                }

                ResetLoadingStatus();

                return;
            }

            // Without the requested kinds, the handler cannot tell which entries to replace, so
            // the list is left unchanged.
            if (asyncServerTemplatesResultKinds == null)
            {
                if (IsConnected)
                {
                    // we don't know what kind of templates was requested
                    IsLoadingServerError = true;
                }

                ResetLoadingStatus();

                return;
            }

            // A successful load clears any earlier server error.
            IsLoadingServerError = false;

            // save defaults
            var localDefaults = templates.Where(t => t.IsDefault && asyncServerTemplatesResultKinds.Contains(t.Kind) && t.Location == TemplateLocation.Server).ToList();

            // remove all server (for requested kinds if any) templates
            templates.RemoveAll(t => asyncServerTemplatesResultKinds.Contains(t.Kind) && t.Location == TemplateLocation.Server);

            // Every returned item goes through CreateTemplate, so vault name, connection flag and
            // lifecycle state are set from the current caches.
            var refreshed = result.TemplateList().GetEnumerable<ITemplateInfo>().Select((ti) => CreateTemplate(ti)).ToList();

            templates.AddRange(refreshed);

            // Only reloads that include footprints drop and rebuild the footprint entries, so only
            // they need the chosen footprints added back.
            if (asyncServerTemplatesResultKinds.Contains(TTemplateKind.tkFootprint))
            {
                // restore footprints chosen from server
                templates.AddRange(footprintsFromServer);
            }

            // set defaults from settings
            ApplyDefaults(defaultsFromSettings, true);

            // set non-saved defaults
            ApplyDefaults(localDefaults, false);

            // The request has completed, so there is nothing left for ClearAsyncResults to cancel.
            asyncServerTemplatesResult = null;

            ResetLoadingStatus();
        }

        private void RefreshLocalTemplates(string folderPath, TTemplateKind[] kinds = null)
        {
            SetLoadingStatus();

            // Unlike the server path, this field is not assigned again in the callback, so the
            // handler reads the kinds of the latest local request.
            asyncLocalTemplatesResultKinds = kinds ?? allKinds;
            asyncLocalTemplatesResult = templateManager.AsyncGetLocalTemplateListForEditing(new TTemplateKindSet(asyncLocalTemplatesResultKinds), folderPath, OnLocalTemplatesResult);
        }

        private void OnLocalTemplatesResult(ITemplatesAsyncResult result)
        {
            if (!result.IsSuccess())
            {
                // The error is shown only while local templates are visible, because with the
                // server source local entries are hidden anyway.
                if (SelectedTemplateSource == TTemplateSource.tsLocal)
                {
                    IsLoadingLocalError = true;
                }

                ResetLoadingStatus();

                return;
            }

            if (asyncLocalTemplatesResultKinds == null)
            {
                if (SelectedTemplateSource == TTemplateSource.tsLocal)
                {
                    // we don't know what kind of templates was requested
                    IsLoadingLocalError = true;
                }

                ResetLoadingStatus();

                return;
            }

            // A successful load clears any earlier local error.
            IsLoadingLocalError = false;

            // save defaults
            var localDefaults = templates.Where(t => t.IsDefault && asyncLocalTemplatesResultKinds.Contains(t.Kind) && t.Location == TemplateLocation.Local).ToList();

            // remove all local (for requested kinds if any) templates
            templates.RemoveAll(t => asyncLocalTemplatesResultKinds.Contains(t.Kind) && t.Location == TemplateLocation.Local);

            // Local results become entries as they are; CreateTemplate adds server details only to
            // server entries.
            var refreshed = result.TemplateList().GetEnumerable<ITemplateInfo>().Select((ti) => CreateTemplate(ti)).ToList();

            templates.AddRange(refreshed);

            // set defaults from settings
            ApplyDefaults(defaultsFromSettings, true);

            // set non-saved defaults
            ApplyDefaults(localDefaults, false);

            // On a server-to-local switch, the local defaults saved when local was hidden are
            // applied last, so they win over the settings defaults for their kinds.
            if (isLocalShowedAfterHide)
            {
                // restore defaults
                ApplyDefaults(GetSavedBeforeHideLocalDefaults(), false);

                localDefaultsBeforeHide.Clear();
                isLocalShowedAfterHide = false;
            }

            // The request has completed, so there is nothing left for ClearAsyncResults to cancel.
            asyncLocalTemplatesResult = null;

            ResetLoadingStatus();
        }

        /// <summary>
        /// Retreive defaults, mark them and output to grid
        /// </summary>
        private void RetreiveDefaults()
        {
            // Counts as one more pending load, so the UI stays disabled until this callback runs
            // too.
            SetLoadingStatus();

            // Asks for the defaults stored for the local source.
            asyncDefaultTemplatesResult = templateManager.AsyncGetDefaultTemplateList(TTemplateSource.tsLocal, OnDefaultsResult);
        }

        private void OnDefaultsResult(ITemplatesAsyncResult result)
        {
            if (!result.IsSuccess())
            {
                ResetLoadingStatus();

                return;
            }

            // The stored defaults replace the previous settings snapshot; every later list load
            // reapplies them.
            defaultsFromSettings = result.TemplateList().GetEnumerable<ITemplateInfo>().Select((ti) => CreateTemplate(ti)).ToList();

            // Defaults already set in this session are captured before the settings are applied.
            var before = templates.Where(t => t.IsDefault).ToList();

            // Settings first with creation, then the session defaults without creation, so a
            // session choice overrides the stored one for its kind whenever its template still
            // exists.
            ApplyDefaults(defaultsFromSettings, true);
            ApplyDefaults(before, false);

            asyncDefaultTemplatesResult = null;

            ResetLoadingStatus();
        }

        private void ApplyDefaults(List<TemplateInfoViewModel> defaultsList, bool createIfNotFound)
        {
            // mapping of remote templates to vault guid
            // because server files don't have a path
            Dictionary<string, List<TemplateInfoViewModel>> templatesInVaultDictionary = new Dictionary<string, List<TemplateInfoViewModel>>();

            foreach (var def in defaultsList)
            {
                // Local defaults match by kind and path, server ones by kind, vault and item; the
                // SubKind must match only for Draftsman documents.
                var existing = GetExistingTemplate(def);

                // With createIfNotFound false, a default whose template is not listed is skipped
                // entirely.
                if (existing == null && createIfNotFound)
                {
                    // otherwise, default templates may not be shown
                    templates.Add(def);
                }

                // Every entry of the same kind and subkind is unmarked first, so each kind and
                // subkind keeps a single default.
                if (existing != null || createIfNotFound)
                {
                    // leave a singular default for a type
                    foreach (var dflt in templates.Where(t => t.Kind == def.Kind && t.SubKind == def.SubKind))
                    {
                        // This includes def itself when it has just been added, which is why the
                        // flag is set again below.
                        dflt.IsDefault = false;
                    }

                    // The listed instance is marked rather than the passed one, so the views show
                    // the flag on the entry they display.
                    if (existing != null)
                    {
                        existing.IsDefault = true;
                    }
                    else
                    {
                        def.IsDefault = true;
                    }

                    // Set default for server templates
                    var templateWithPath = existing ?? def;

                    // Returns true only for server defaults still without a path, and writes a
                    // placeholder into them, so each entry is resolved only once.
                    if (CheckNeedToSetPath(templateWithPath))
                    {
                        List<TemplateInfoViewModel> serverDefaults;

                        // The result is grouped by vault GUID; for example two defaults from vault
                        // V1 and one from V2 give two groups and two path lookups.
                        if (templatesInVaultDictionary.TryGetValue(templateWithPath.VaultGUID, out serverDefaults))
                        {
                            serverDefaults.Add(templateWithPath);
                            templatesInVaultDictionary[templateWithPath.VaultGUID] = serverDefaults;
                        }
                        else
                        {
                            serverDefaults = new List<TemplateInfoViewModel> { templateWithPath };
                            templatesInVaultDictionary.Add(templateWithPath.VaultGUID, serverDefaults);
                        }
                    }
                }
            }

            // searching for all folders for all nested templates in vault
            foreach (var templatesInVault in templatesInVaultDictionary)
            {
                // Each vault's group is handed to SetServerTemplatePath, whose paths are built
                // from that vault's folders.
                SetServerTemplatePath(templatesInVault.Value);
            }

            // The collections are rebuilt once after all defaults are applied.
            RefreshCollections();
        }

        /// <summary>
        /// Check does the template need to set default templates path
        /// </summary>
        private bool CheckNeedToSetPath(TemplateInfoViewModel template)
        {
            // Local entries, entries that already have a path, and kinds not shown in the defaults
            // grid are left unchanged.
            if (template == null ||
                template.Location != TemplateLocation.Server ||
                !string.IsNullOrEmpty(template.TemplatePath) ||
                !Consts.DefaultsGridKinds.Contains(template.Kind))
            {
                return false;
            }

            // Without vault, folder and item identifiers no path can be built, so the entry is
            // marked as a wrong link and kept out of the lookup.
            if (string.IsNullOrEmpty(template.VaultGUID) ||
                string.IsNullOrEmpty(template.FolderGUID) ||
                string.IsNullOrEmpty(template.ItemHRID))
            {
                template.TemplatePath = WrongLinkStatus;
                return false;
            }

            // The placeholder shows a pending state and keeps this entry from being queued again,
            // because the path is no longer empty.
            template.TemplatePath = CheckingLinkStatus;
            return true;
        }

        /// <summary>
        /// Find vault with vaultGUID in available vaults
        /// </summary>
        private IEDMS_Vault GetVaultByGUID(string vaultGUID)
        {
            // Empty or null GUIDs return null without any lookup.
            if (string.IsNullOrEmpty(vaultGUID))
            {
                return null;
            }

            IEDMS_Vault vault;

            // A hit skips the vault manager; a miss queries it and caches only a non-null vault.
            if (!guidVaultCache.TryGetValue(vaultGUID, out vault))
            {
                vault = EDP.Utils.GetVaultManager()?.GetInstalledVaultByGUID(vaultGUID);

                if (vault != null)
                {
                    guidVaultCache.Add(vaultGUID, vault);
                }
            }

            return vault;
        }

        /// <summary>
        /// Async getting folders
        /// </summary>
        private void OnFoldersResult(object result)
        {
            // The callback receives an untyped object, so it is cast first; other types are
            // ignored.
            var f = result as IULB_FoldersResult;

            if (f == null)
            {
                return;
            }

            // Failed requests are ignored, so their templates keep the pending placeholder.
            if (!f.GetOutput().GetSuccess())
            {
                return;
            }

            // The request is removed from the pending list only after it succeeded, so
            // ClearAsyncResults can still cancel failed ones.
            if (asyncFoldersResults.Contains(f))
            {
                asyncFoldersResults.Remove(f);
            }

            // The vault, the templates waiting for a path and the vault name travel with the
            // request in its context; if any is missing, nothing is updated.
            var context = f.GetContext();

            var vault = context.GetParameterIntf("vault") as IEDMS_Vault;

            if (vault == null)
            {
                return;
            }

            var templateList = context.GetParameterIntf("templateList") as List<TemplateInfoViewModel>;

            if (templateList == null)
            {
                return;
            }

            var vaultHRID = context.GetParameter("vaultHRID", null);

            if (vaultHRID == null)
            {
                return;
            }

            // Only the top-level folders are returned; the nested ones are collected below.
            var rootFolders = f.GetFolders().GetEnumerable<IULB_Folder>().ToList();

            HashSet<IULB_Folder> allfolders = new HashSet<IULB_Folder>();

            // getting all nested folders
            foreach (var folder in rootFolders)
            {
                // GetSubfoldersList adds directly to allfolders, so the loop below adds members
                // the HashSet already holds, which it ignores.
                var subfolders = GetSubfoldersList(folder, allfolders);

                foreach (var subfolder in subfolders)
                {
                    allfolders.Add(subfolder);
                }
            }

            // The first folder set for a vault is kept; later results for the same vault still set
            // paths but leave the cache as it is.
            if (!vaultFoldersCache.ContainsKey(vault))
            {
                vaultFoldersCache.Add(vault, allfolders);
            }

            // Paths are set from the folders just collected, not from the cache.
            SetServerTemplatePath(templateList, vaultHRID, allfolders);
        }

        /// <summary>
        /// Set path for vault templates
        /// </summary>
        private void SetServerTemplatePath(List<TemplateInfoViewModel> templateList, string vaultHRID, HashSet<IULB_Folder> folders)
        {
            // the path will look like VaultHRID/FolderPath/ItemHRID
            foreach (var template in templateList)
            {
                // Builds "Parent/Child/" by walking parent GUIDs; a folder GUID not in the set
                // gives an empty string.
                string templateFolderPath = GetFolderPathByInnerGuid(template.FolderGUID, folders, string.Empty);

                // set path for templates with correct path, mark them as wrong for incorrect links to the folder
                var templatePath = string.IsNullOrEmpty(templateFolderPath) ? WrongLinkStatus : vaultHRID + "/" + templateFolderPath + template.ItemHRID;

                // For example vault "V", folders "A/B/" and item "X" give "V/A/B/X"; an empty
                // folder path gives the wrong-link text instead.
                template.TemplatePath = templatePath;
            }

            RefreshCollections();
        }

        /// <summary>
        /// Getting all nested folders via recursion
        /// </summary>
        private HashSet<IULB_Folder> GetSubfoldersList(IULB_Folder folder, HashSet<IULB_Folder> folders)
        {
            // Folders are added before their children, so the set holds the whole subtree once the
            // recursion returns.
            folders.Add(folder);

            var subfoldersCount = folder.GetSubFolderCount();

            if (subfoldersCount > 0)
            {
                for (int i = 0; i < subfoldersCount; i++)
                {
                    // The same set instance is passed and returned at each level, so every level
                    // adds into one collection.
                    folders = GetSubfoldersList(folder.GetSubFolder(i), folders);
                }
            }

            return folders;
        }

        /// <summary>
        /// Getting folder path via recursion
        /// </summary>
        private string GetFolderPathByInnerGuid(string folderGUID, HashSet<IULB_Folder> folders, string lastPath)
        {
            // Linear search by GUID at each level; the walk stops when a parent GUID is not in the
            // set, for example at the root.
            var folder = folders.FirstOrDefault(f => f.GetGUID() == folderGUID);

            if (folder != null)
            {
                // Each step puts the found folder's name in front: starting at B (parent A) with
                // "", it gives "B/", then "A/B/", then stops at A's parent.
                return GetFolderPathByInnerGuid(folder.GetParentFolderGUID(), folders, folder.GetHRID() + "/" + lastPath);
            }

            return lastPath;
        }

        /// <summary>
        /// Get existing template in templates. If not found - returns null
        /// </summary>
        private TemplateInfoViewModel GetExistingTemplate(TemplateInfoViewModel template)
        {
            if (template == null)
            {
                return null;
            }

            // Local entries have no GUIDs that identify them, so the file path is used.
            var localCompare = new Func<TemplateInfoViewModel, bool>(
                t =>
                (t.Kind == template.Kind) &&
                (t.Kind != TTemplateKind.tkDraftsmanDocument || t.SubKind == template.SubKind) &&
                t.TemplatePath == template.TemplatePath);

            // Server entries are matched by vault and item GUID, so another revision of the same
            // item still matches.
            var serverCompare = new Func<TemplateInfoViewModel, bool>(
                t =>
                (t.Kind == template.Kind) &&
                (t.Kind != TTemplateKind.tkDraftsmanDocument || t.SubKind == template.SubKind) &&
                t.VaultGUID == template.VaultGUID &&
                t.ItemGUID == template.ItemGUID);

            // The location of the searched template, not of the list entry, chooses the rule.
            var f = template.Location == TemplateLocation.Local ? localCompare : serverCompare;

            return templates.FirstOrDefault(f);
        }

        private void RefreshCollections()
        {
            // Both views share the same list, so both are rebuilt after every change.
            RefreshTemplatesCollectionView();
            RefreshDefaultsCollectionView();
        }

        /// <summary>
        /// Refresh view after assigning data context
        /// </summary>
        private void RefreshTemplatesCollectionView()
        {
            // The selection is read before the view is replaced, so it can be matched again
            // afterwards.
            var selected = CurrentTemplateInfo;
            // A new view is created over the same list, and the property change below makes the
            // grid bind to it.
            Templates = new CollectionViewSource { Source = templates }.View;
            Templates.SortDescriptions.Clear();

            Templates.SortDescriptions.Add(new SortDescription()
            {
                PropertyName = "Location",
                Direction = ListSortDirection.Ascending
            });

            Templates.SortDescriptions.Add(new SortDescription()
            {
                PropertyName = "KindOrder",
                Direction = ListSortDirection.Ascending
            });

            Templates.SortDescriptions.Add(new SortDescription()
            {
                PropertyName = "TemplateName",
                Direction = ListSortDirection.Ascending
            });

            Templates.GroupDescriptions.Clear();
            Templates.GroupDescriptions.Add(new PropertyGroupDescription("LocationName"));

            // set filter only for grid
            Templates.Filter =
                            t =>
                            (t is TemplateInfoViewModel) &&
                                Consts.TemplatesGridKinds.Contains(((TemplateInfoViewModel)t).Kind) &&
                                (((TemplateInfoViewModel)t).Location == TemplateLocation.Server ||
                                SelectedTemplateSource == TTemplateSource.tsLocal);

            // Raised after sorting, grouping and the filter are set, so the grid binds to a view
            // that is already configured.
            OnPropertyChanged(nameof(Templates));

            // The old selection is found again by identity rules, because reloads may have
            // replaced its instance.
            var newSelectedTemplate = GetExistingTemplate(selected);
            // Otherwise the first visible entry after filtering and sorting is selected, or null
            // if the view is empty.
            CurrentTemplateInfo = newSelectedTemplate ?? Templates.Cast<TemplateInfoViewModel>().FirstOrDefault();
        }

        /// <summary>
        /// Refresh view after assigning data context
        /// </summary>
        private void RefreshDefaultsCollectionView()
        {
            var selected = CurrentDefaultTemplate;
            // Same setup as the templates view; only the filter differs, showing defaults of
            // defaults-grid kinds.
            Defaults = new CollectionViewSource { Source = templates }.View;
            Defaults.SortDescriptions.Clear();

            Defaults.SortDescriptions.Add(new SortDescription()
            {
                PropertyName = "Location",
                Direction = ListSortDirection.Ascending
            });

            Defaults.SortDescriptions.Add(new SortDescription()
            {
                PropertyName = "KindOrder",
                Direction = ListSortDirection.Ascending
            });

            Defaults.SortDescriptions.Add(new SortDescription()
            {
                PropertyName = "TemplateName",
                Direction = ListSortDirection.Ascending
            });

            Defaults.GroupDescriptions.Clear();
            Defaults.GroupDescriptions.Add(new PropertyGroupDescription("LocationName"));

            // set filter only for grid
            Defaults.Filter =
                            t =>
                            (t is TemplateInfoViewModel) &&
                                ((TemplateInfoViewModel)t).IsDefault &&
                                Consts.DefaultsGridKinds.Contains(((TemplateInfoViewModel)t).Kind) &&
                                (((TemplateInfoViewModel)t).Location == TemplateLocation.Server ||
                                SelectedTemplateSource == TTemplateSource.tsLocal);

            OnPropertyChanged(nameof(Defaults));

            var newSelectedTemplate = GetExistingTemplate(selected);
            // The selection is kept when a matching entry still exists; otherwise the first
            // visible default is selected.
            CurrentDefaultTemplate = newSelectedTemplate ?? Defaults.Cast<TemplateInfoViewModel>().FirstOrDefault();
        }

        internal void OnLoaded()
        {
            // The views are built here so they exist once the page has loaded.
            RefreshCollections();
            IsLoaded = true;
        }

        internal void OnLayoutUpdated()
        {
            OnPropertyChanged(nameof(IsLifecycleAvailable));
        }

        internal bool GetModified()
        {
            // With no preferences, the source is compared with tsLocal and the folder with null,
            // so any non-null folder counts as modified.
            return (SelectedTemplateSource != (preferences?.GetTemplateSource() ?? TTemplateSource.tsLocal)) ||
                    (TemplatesFolderPath != preferences?.GetTemplatePath_NotExpanded()) ||
                    defaultsModified;
        }

        internal void GetStateControls()
        {
            // Compared before the preference is written, otherwise the two would always be equal;
            // the comparison ignores case.
            bool folderWasChanged = !string.Equals(TemplatesFolderPath, preferences?.GetTemplatePath_NotExpanded(), StringComparison.OrdinalIgnoreCase);

            // Source and folder are saved even when unchanged.
            preferences?.SetTemplateSource(SelectedTemplateSource);
            preferences?.SetTemplatePath_NotExpanded(TemplatesFolderPath);

            // Local defaults hidden by the server source are saved too, except those already
            // replaced by a server default for the same kind and subkind.
            defaultsFromSettings = templates.Where(t => t.IsDefault).Union(GetSavedBeforeHideLocalDefaults()).ToList();

            // The saved list becomes the new settings snapshot, which later loads reapply.
            templateManager.SetDefaultTemplateList(defaultsFromSettings.Select((t) => t.GetTemplateInfo()).ToList());

            // After saving, GetModified reports only source or folder differences until defaults
            // change again.
            defaultsModified = false;

            // Only a changed folder needs a new local load; the source switch already refreshed
            // the views.
            if (folderWasChanged)
            {
                RefreshLocalTemplates(TemplatesFolderPath);
            }
        }

        /// <summary>
        /// Get defaults that were local before hiding local templates. Those already replaced by a server default are removed from localDefaultsBeforeHide
        /// </summary>
        private List<TemplateInfoViewModel> GetSavedBeforeHideLocalDefaults()
        {
            // For example, a saved local schematic default is dropped once any server schematic
            // default with the same subkind is set.
            localDefaultsBeforeHide.RemoveAll(def => templates.Any(t => t.IsDefault && t.Kind == def.Kind && t.SubKind == def.SubKind && t.Location == TemplateLocation.Server));

            return localDefaultsBeforeHide;
        }

        internal void SetStateControls()
        {
            // A reload discards unsaved default changes, so the flag starts clear.
            defaultsModified = false;
            // The connection status must be known before any entry is created, because
            // CreateTemplate reads the logged-in vault.
            SetConnectionStatus();

            // The guard keeps the setter from saving hidden defaults or starting a refresh while
            // preferences are loaded.
            isProgramChange = true;
            SelectedTemplateSource = preferences?.GetTemplateSource() ?? TTemplateSource.tsLocal;
            TemplatesFolderPath = preferences?.GetTemplatePath_NotExpanded();
            isProgramChange = false;

            // Entries, defaults and vault caches from an earlier session are dropped before
            // reloading.
            ClearCaches();
            // Pending callbacks are cancelled so stale results cannot change the newly cleared
            // list.
            ClearAsyncResults();

            // reset all flags to default
            ResetLoadingStatus();
            // Forced to zero after the pending callbacks were cancelled, so the three loads below
            // count from a clean state.
            loadingCounter = 0;
            IsLoadingLocalError = false;
            IsLoadingServerError = false;
            IsDefaultsMode = false;

            // Checked on each load; it decides whether lifecycle states are fetched and whether
            // ChangeState is enabled.
            IsLifecycleAvailable = Utils.IsLifecycleFeatureAvailable();

            if (IsLifecycleAvailable)
            {
                // Loaded before the template requests start, because CreateTemplate reads these
                // states.
                lifeCycleStates = templateManager.GetLifeCycleStates();
            }

            // The server refresh is forced; the three loads together raise the loading counter to
            // three.
            RefreshServerTemplates(true);
            RefreshLocalTemplates(TemplatesFolderPath);
            RetreiveDefaults();
        }

        private IEDMS_Vault loggedinVault;
        private void SetConnectionStatus()
        {
            // Both the connection flag and IsVaultConnected depend on this vault; null means not
            // logged in.
            loggedinVault = Utils.GetLoggedinVault();
            IsConnected = loggedinVault != null;
        }

        private void ClearCaches()
        {
            // All session state is reset, including the footprints chosen from the server.
            templates.Clear();
            localDefaultsBeforeHide.Clear();
            defaultsFromSettings.Clear();
            footprintsFromServer.Clear();
            guidVaultCache.Clear();
            vaultFoldersCache.Clear();
        }

        private void ClearAsyncResults()
        {
            // Pending folder requests are cancelled first; their templates keep whatever
            // placeholder they had.
            foreach (var folderResult in asyncFoldersResults)
            {
                folderResult.CancelCallback();
            }

            asyncFoldersResults.Clear();

            if (asyncServerTemplatesResult != null)
            {
                asyncServerTemplatesResult.CancelCallback();
                asyncServerTemplatesResult = null;
            }

            if (asyncLocalTemplatesResult != null)
            {
                asyncLocalTemplatesResult.CancelCallback();
                asyncLocalTemplatesResult = null;
            }

            if (asyncDefaultTemplatesResult != null)
            {
                asyncDefaultTemplatesResult.CancelCallback();
                asyncDefaultTemplatesResult = null;
            }
        }

        internal void SetDefaultState()
        {
            // The guard stops the setter from saving hidden defaults or reloading while the reset
            // is applied.
            isProgramChange = true;
            SelectedTemplateSource = TTemplateSource.tsLocal;
            TemplatesFolderPath = Utils.GetDefaultTemplatePath();
            isProgramChange = false;

            localDefaultsBeforeHide.Clear();

            // Every default is unmarked in memory, and the saved local defaults are dropped so
            // they cannot come back.
            foreach (var template in templates)
            {
                // no defaults selected on gui
                template.IsDefault = false;
            }

            // The reset counts as a change, so the page reports itself modified until saved.
            defaultsModified = true;

            RefreshCollections();
        }

        internal bool TryApplyFormOptions()
        {
            // Checks the folder path with OptionsChecker's path rule under the "Local Templates
            // Folder" label and returns its result.
            return OptionsChecker.Check("Local Templates Folder", TemplatesFolderPath, OptionsChecker.CheckFilePathName);
        }

        #endregion Help
    }
}
