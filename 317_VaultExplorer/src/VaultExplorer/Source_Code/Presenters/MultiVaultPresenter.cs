/*
 * Coordinates a docked panel presenter and a modal dialog presenter, and switches which one is
 * enabled as the modal form opens and closes. The constructor builds the panel form and both
 * presenters. Initialize then sets up the panel, builds the modal form wrapper and loads plugins
 * once, under a lock that each presenter's start-of-initialization event also takes; plugins are
 * then applied to each presenter. Host notifications become refreshes, and while the panel is
 * hidden or inactive a refresh is stored as a deferred action that runs when the panel becomes
 * visible or active. Filters and vault state reported by the modal explorer are held in fields,
 * applied when the modal form is shown and cleared when it closes.
 */
using Melnotro.Controls.WPF.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using VaultExplorer.Common;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Enums;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Managers.FolderCache;
using VaultExplorer.Common.Wpf;
using VaultExplorer.Common.Wpf.EventArguments;
using VaultExplorer.Common.Wpf.Interfaces;
using VaultExplorer.Datalayer.Services.ItemsSearch;
using VaultExplorer.Source_Code.Classes;
using VaultExplorer.Source_Code.Classes.SDK;
using VaultExplorer.Source_Code.Managers;
using VaultExplorer.Source_Code.Views;

namespace VaultExplorer.Source_Code.Presenters
{
    public class MultiVaultPresenter
    {
        #region Plugins ID's

        /// <summary>
        /// Both IDs are string forms of enum members. They are compared with plugin ID properties
        /// to find the advanced-search aggregator and the part-request virtual folder.
        /// </summary>
        private static readonly string AdvancedSearchPluginID = VirtualFolders.AdvancedSearchFolder.ToString();
        private static readonly string PartRequestPluginID = VirtualFolders.PartRequests.ToString();

        #endregion

        /// <summary>
        /// Sets up one aggregator plugin for one presenter and adds its header and main tab to that
        /// presenter's view model. Plugins with the extended interface also receive the modal flag
        /// and the content type filter, and supply their header view themselves. Other plugins
        /// return a control, which is used as a view if it already is one and wrapped in a WinForms
        /// adapter if not.
        /// </summary>
        private void InitAggregatorControl(
            IAggregatorPlugin pluginsAggregator,
            ISingleVaultPresenter presenter)
        {
            IView headerControl = null;
            // previousVaultGuid is filled by LoadFromIni only for the non-modal presenter, so
            // until that has run the lookup receives an unassigned value.
            var previousVault = UserStateManager.GetVault(this.previousVaultGuid);
            if (pluginsAggregator is IAggregatorPluginEx pluginExInterface)
            {
                pluginExInterface.Initialize(
                    previousVault,
                    null,
                    null,
                    presenter.Name,
                    presenter.IsModal,
                    this.contentTypeFilter);

                // The null-conditional leaves headerControl null when nothing is aggregated under
                // the presenter name, and the check further down then skips adding a header.
                headerControl = pluginExInterface.GetAggregatedPlugin(presenter.Name)?.MainHeaderPluginView;
            }
            else
            {
                pluginsAggregator.Initialize(
                    previousVault,
                    null,
                    null,
                    presenter.Name);

                var userControl = pluginsAggregator.GetHeaderControl(presenter.Name);
                headerControl = userControl as IView ?? new WinFormsViewAdapter(userControl);
            }

            // The dialog presenter is always created disabled, so for it this passes true until
            // CustomForm_OnModalShow enables it.
            pluginsAggregator.Deactivate(presenter.Name, presenter.IsDisabled);

            IMainViewModel viewModel = presenter.MainViewModel;
            if (pluginsAggregator is IVaultExplorerSearchProvider searchProvider)
            {
                viewModel.SetSearchProvider(presenter.Name, searchProvider);
            }

            if (headerControl != null && headerControl.ViewContent != null)
            {
                viewModel.AddHeaderPluginControl(headerControl);
            }

            viewModel.AddMainTab(pluginsAggregator, presenter.Name);

            // One handler serves every presenter: PluginsAggregator_OnFinishExecution picks the
            // target view from the Id in the event args, not from the subscription.
            pluginsAggregator.OnFinishExecution += this.PluginsAggregator_OnFinishExecution;
        }

        /// <summary>
        /// The factories are kept so that every call to CreateCustomForm can build a new dialog;
        /// the key handler is attached both to the panel form and to each dialog.
        /// </summary>
        private readonly Func<IMainVaultExplorerServerWinForm> formFactory;
        private readonly Func<ISingleVaultPresenter, IMainVaultExplorerServerDialog> dialogFactory;
        private readonly EventHandler<KeyDownEventArgs> customKeyDownHandler;

        /// <summary>
        /// Replaced on every ApplyPlugins call, and the same list instance is handed to the
        /// presenter being set up.
        /// </summary>
        private List<IPluginFolderProperties> folderProperties;
        /// <summary>
        /// Guarded by initializationLock, so LoadPlugins runs at most once, whether Initialize or a
        /// presenter's start event comes first.
        /// </summary>
        private bool wasInitialized;

        private CustomForm customForm;

        /// <summary>
        /// These two filters and vaultState are written by modal explorer events, consumed by
        /// CustomForm_OnModalShow and reset by ClearModalFormState. contentTypeFilter also goes to
        /// extended aggregator plugins.
        /// </summary>
        private string folderTypeFilter;
        private string contentTypeFilter;
        private VaultStateEventArg vaultState;
        private string previousVaultGuid;
        private MainServerPanelView releaseVaultPanelView;

        /// <summary>
        /// At most one action of each kind is pending, and scheduling again replaces the earlier
        /// one. InvokeDefferAction gives defferUpdateAction precedence.
        /// </summary>
        private Action defferRefreshFolderAction;
        private Action defferUpdateAction;
        public ISingleVaultPresenter PanelPresenter { get; set; }

        public ISingleVaultPresenter DialogPresenter { get; set; }

        public VaultExplorerForm ModalVaultExplorer { get; private set; }

        public IMainVaultExplorerServerWinForm MainServerPanelForm { get; set; }

        /// <summary>
        /// The dialog presenter counts as active only while it is enabled, which is between
        /// CustomForm_OnModalShow and CustomForm_OnModalClose. At all other times the panel
        /// presenter is returned.
        /// </summary>
        public ISingleVaultPresenter CurrentActivePresenter => this.DialogPresenter.IsDisabled ? this.PanelPresenter : this.DialogPresenter;

        public MainServerPanelView ReleaseVaultPanelView
        {
            get { return this.releaseVaultPanelView; }
            // The assigned view must not be null, because handlers are attached right after
            // assignment. Through these events the view pushes vault state and aspects into the
            // panel presenter and asks for a state string back.
            set
            {
                this.releaseVaultPanelView = value;
                this.releaseVaultPanelView.OnSetVaultState += this.ReleaseVaultPanelView_OnSetVaultState;
                this.releaseVaultPanelView.OnActivateAspect += this.ReleaseVaultPanelView_OnActivateAspect;
                this.releaseVaultPanelView.OnGetStateSelected += this.ReleaseVaultPanelView_OnGetStateSelected;
            }
        }

        public IComponentCompositionService CompositionService { get; private set; }

        /// <summary>
        /// Shared by OnMultiPresenterInitialized and Presenter_OnStartInitialization, so plugin
        /// loading and plugin application never interleave.
        /// </summary>
        private readonly object initializationLock = new object();

        /// <summary>
        /// The panel form is created here, and its visibility and activity events flush deferred
        /// refreshes. The modal form wrapper is built only later, in Initialize.
        /// </summary>
        public MultiVaultPresenter(
            Func<IMainVaultExplorerServerWinForm> formFactory,
            Func<ISingleVaultPresenter, IMainVaultExplorerServerDialog> dialogFactory,
            EventHandler<KeyDownEventArgs> customKeyDownHandler)
        {
            this.formFactory = formFactory;
            this.dialogFactory = dialogFactory;
            this.customKeyDownHandler = customKeyDownHandler;

            this.MainServerPanelForm = formFactory();
            this.MainServerPanelForm.CustomKeyDown += customKeyDownHandler;
            this.MainServerPanelForm.VisibleChanged += this.OnMainFormVisibilityChanged;
            this.MainServerPanelForm.ActiveChanged += this.OnMainFormActiveChanged;

            this.PanelPresenter = GetPanelPresenter(this.MainServerPanelForm);
            this.DialogPresenter = this.GetDialogPresenter();
        }

        private void OnMainFormActiveChanged(object sender, EventArgs e)
        {
            if (!this.IsPanelActive) return;
            this.InvokeDefferAction();
        }

        private void OnMainFormVisibilityChanged(object sender, EventArgs e)
        {
            if (!this.IsPanelVisible) return;
            this.InvokeDefferAction();
        }

        /// <summary>
        /// When a full vault refresh is pending, it runs and the pending folder refresh is dropped
        /// too. Otherwise only the folder refresh runs. Each action is cleared after it runs, so it
        /// fires once. Example: if both are scheduled, one call runs only the update action and
        /// clears both.
        /// </summary>
        private void InvokeDefferAction()
        {
            if (this.defferUpdateAction != null)
            {
                this.defferUpdateAction();
                this.defferUpdateAction = null;
                this.defferRefreshFolderAction = null;
                return;
            }

            if (this.defferRefreshFolderAction != null)
            {
                this.defferRefreshFolderAction();
                this.defferRefreshFolderAction = null;
            }
        }

        /// <summary>
        /// Only the panel presenter gets its view model from the form, and it copies its name onto
        /// that view model. It alone raises move-folders and current-vault-changed events here.
        /// </summary>
        private SingleVaultPresenter GetPanelPresenter(IMainVaultExplorerServerWinForm form)
        {
            var presenter = new SingleVaultPresenter
            {
                Name = PresentersNames.Panel.ToString(),
                MainViewModel = form.GetMainViewModel()
            };
            presenter.MainViewModel.Name = presenter.Name;

            presenter.OnStartInitialization += this.Presenter_OnStartInitialization;
            presenter.OnSaveToIniRequest += this.OnSaveToIniRequest;
            presenter.OnLoadFromIniRequest += this.OnLoadFromIniRequest;
            presenter.OnMoveFolders += this.PanelPresenter_OnMoveFolders;
            presenter.CurrentVaultChanged += this.OnCurrentVaultChanged;

            return presenter;
        }

        /// <summary>
        /// The presenter starts modal and disabled, and no view model is assigned here. GetDialog
        /// sets Visible on presenter.MainViewModel after the dialog factory and Initialize have
        /// run, so the view model must exist by then.
        /// </summary>
        private SingleVaultPresenter GetDialogPresenter()
        {
            SingleVaultPresenter presenter = new SingleVaultPresenter()
            {
                Name = PresentersNames.Dialog.ToString(),
                IsModal = true,
                IsDisabled = true
            };

            presenter.OnStartInitialization += this.Presenter_OnStartInitialization;
            presenter.OnVaultSelectionChanged += this.DialogPresenter_OnVaultSelectionChanged;
            presenter.OnSaveToIniRequest += this.OnSaveToIniRequest;
            presenter.OnLoadFromIniRequest += this.OnLoadFromIniRequest;
            return presenter;
        }

        private IMainVaultExplorerServerDialog GetDialog(ISingleVaultPresenter presenter)
        {
            var dialog = this.dialogFactory(presenter);
            dialog.CustomKeyDown += this.customKeyDownHandler;

            presenter.Initialize();
            presenter.MainViewModel.Visible = true;

            return dialog;
        }

        /// <summary>
        /// Replaces DialogPresenter with a new instance each time and stores the new form in
        /// customForm, so later handlers always work on the latest pair.
        /// </summary>
        private CustomForm CreateCustomForm()
        {
            this.DialogPresenter = GetDialogPresenter();
            var dialogForm = new CustomForm(this.GetDialog(this.DialogPresenter), this.DialogPresenter);
            dialogForm.OnModalShow += this.CustomForm_OnModalShow;
            dialogForm.OnModalClose += this.CustomForm_OnModalClose;

            return this.customForm = dialogForm;
        }

        /// <summary>
        /// Can run more than once, since the view-created notification calls it. Each call rebuilds
        /// the custom form and the modal explorer and registers the new explorer with VaultManager,
        /// but plugins load only on the first call.
        /// </summary>
        public void Initialize()
        {
            this.PanelPresenter.Initialize();

            this.CreateCustomForm();
            this.ModalVaultExplorer = new VaultExplorerForm(this.customForm);
            this.ModalVaultExplorer.OnSetBrowseData += this.ModalVaultExplorer_OnSetBrowseData;
            this.ModalVaultExplorer.OnSetContentTypeFilter += this.ModalVaultExplorer_OnSetContentTypeFilter;
            this.ModalVaultExplorer.OnSetFolderTypeFilter += this.ModalVaultExplorer_OnSetFolderTypeFilter;
            this.ModalVaultExplorer.OnSetVaultState += this.ModalVaultExplorer_OnSetVaultState;
            this.ModalVaultExplorer.OnSetVisiblePanels += this.ModalVaultExplorer_OnSetVisiblePanels;

            VaultManager.Instance.ModalVaultExplorer = this.ModalVaultExplorer;

            // We need set visible only for first presenter (panel presenter)
            this.PanelPresenter.MainViewModel.Visible = true;
            this.OnMultiPresenterInitialized();
        }

        /// <summary>
        /// The one-time plugin load is guarded by the lock, but command-line navigation runs on
        /// every call outside it; any failure there is only logged.
        /// </summary>
        private void OnMultiPresenterInitialized()
        {
            lock (this.initializationLock)
            {
                if (!this.wasInitialized)
                {
                    this.wasInitialized = true;
                    LoadPlugins();
                }
            }

            try
            {
                this.HandleCommandLineNavigateCommand();
            }
            catch (Exception ex)
            {
                Logger.Info("Error on handle command line command: " + ex.Message);
            }
        }

        /// <summary>
        /// Only the first argument with either Navigate prefix is used. Example: for an argument
        /// ending in "Navigate/?a=1", the text "a=1" after the first '?' is posted; if nothing
        /// follows the '?', nothing is posted.
        /// </summary>
        private void HandleCommandLineNavigateCommand()
        {
            var commandLineArgs = Environment.GetCommandLineArgs();
            var commandLineUrl = commandLineArgs?.FirstOrDefault(
                arg => arg.StartsWith("DXP://VaultExplorer:Navigate?", StringComparison.OrdinalIgnoreCase)
                    || arg.StartsWith("DXP://VaultExplorer:Navigate/?", StringComparison.OrdinalIgnoreCase));

            if (string.IsNullOrWhiteSpace(commandLineUrl))
            {
                return;
            }

            // The matched prefix always contains '?', so IndexOf never returns -1 here.
            var navigateUrlParams = commandLineUrl.Substring(commandLineUrl.IndexOf('?') + 1);
            if (!string.IsNullOrWhiteSpace(navigateUrlParams))
            {
                DXP.Utils.MessageRouterPostCommandToModule("VaultExplorer:Navigate_URL", ref navigateUrlParams, null);
            }
        }

        private void ModalVaultExplorer_OnSetVisiblePanels(object sender, EventArgs e)
        {
            var visiblePanels = ((VaultExplorerForm)sender).VisiblePanels;

            if (visiblePanels != null)
            {
                this.DialogPresenter.SetVisiblePanels(visiblePanels);
            }
        }

        /// <summary>
        /// Builds the panel's state string from key=value pairs joined by '|', e.g.
        /// VaultGUID=v|FolderGUID=f|ItemGUID=a|ItemGUID1=b. The custom form is synced with the
        /// active presenter's selection and vault first, because the vault and folder GUIDs are
        /// then read back from the modal explorer.
        /// </summary>
        private void ReleaseVaultPanelView_OnGetStateSelected(object sender, EventArgs e)
        {
            string currentState = string.Empty;
            var parameters = new Dictionary<string, string>();

            this.customForm.OnSelectionChanged(this.CurrentActivePresenter.GetCurrentSelection());
            this.customForm.SetCurrentVault(this.CurrentActivePresenter.CurrentVault);

            string parameterValue = this.ModalVaultExplorer.CurrentVaultGUID();
            if (!string.IsNullOrWhiteSpace(parameterValue))
            {
                parameters.Add("VaultGUID", parameterValue);
            }

            parameterValue = this.ModalVaultExplorer.CurrentFolderGUID();
            if (!string.IsNullOrWhiteSpace(parameterValue))
            {
                parameters.Add("FolderGUID", parameterValue);
            }

            // While the modal explorer is visible, only its single current item and revision are
            // reported. Otherwise every selected item and revision of the active presenter is
            // listed: index 0 uses the bare key and later ones add the index, so the third item
            // becomes ItemGUID2.
            if (this.ModalVaultExplorer.GetVisible())
            {
                parameterValue = this.ModalVaultExplorer.CurrentItemGUID();
                if (!string.IsNullOrWhiteSpace(parameterValue))
                {
                    parameters.Add("ItemGUID", parameterValue);
                }

                parameterValue = this.ModalVaultExplorer.CurrentRevisionGUID();
                if (!string.IsNullOrWhiteSpace(parameterValue))
                {
                    parameters.Add("RevisionGUID", parameterValue);
                }
            }
            else
            {
                var selectedItems = this.CurrentActivePresenter.GetSelectedItems;
                for (int i = 0; i < selectedItems.GetCount(); i++)
                {
                    parameterValue = (selectedItems.Get(i) as IULB_Item).GetGUID();
                    if (i == 0)
                    {
                        parameters.Add("ItemGUID", parameterValue);
                    }
                    else
                    {
                        parameters.Add($"ItemGUID{i}", parameterValue);
                    }
                }

                var selectedRevisions = this.CurrentActivePresenter.GetSelectedRevisions;
                for (int i = 0; i < selectedRevisions.GetCount(); i++)
                {
                    parameterValue = (selectedRevisions.Get(i) as IULB_ItemRevision).GetGUID();
                    if (i == 0)
                    {
                        parameters.Add("RevisionGUID", parameterValue);
                    }
                    else
                    {
                        parameters.Add($"RevisionGUID{i}", parameterValue);
                    }
                }
            }

            currentState = string.Join("|", parameters.Select(i => i.Key + "=" + i.Value).ToArray());
            this.releaseVaultPanelView.StateSelected = currentState;
        }

        private void ReleaseVaultPanelView_OnActivateAspect(object sender, AspectUpdateEventArgs e)
        {
            this.PanelPresenter.ActivateAspect(e.AspectName);
        }

        /// <summary>
        /// Vault state from the panel view is applied with empty filters, unlike the modal-show
        /// path, which passes the stored filters.
        /// </summary>
        private void ReleaseVaultPanelView_OnSetVaultState(object sender, VaultStateEventArg e)
        {
            this.PanelPresenter.SetAutoselectionCommand(e, string.Empty, string.Empty);
        }

        /// <summary>
        /// Only stored here; CustomForm_OnModalShow applies it the next time the modal form opens.
        /// </summary>
        private void ModalVaultExplorer_OnSetVaultState(object sender, VaultStateEventArg e)
        {
            this.vaultState = e;
        }

        private void ModalVaultExplorer_OnSetFolderTypeFilter(object sender, EventArgs e)
        {
            this.folderTypeFilter = ((VaultExplorerForm)sender).GetFolderTypeFilter();
        }

        private void ModalVaultExplorer_OnSetContentTypeFilter(object sender, EventArgs e)
        {
            this.contentTypeFilter = ((VaultExplorerForm)sender).GetContentTypeFilter();
        }

        private void ModalVaultExplorer_OnSetBrowseData(object sender, EventArgs e)
        {
            if (this.DialogPresenter != null)
            {
                // When the explorer supplies no option set, GetValueOrDefault supplies the type's
                // default value.
                this.DialogPresenter.BrowseItemsOptions = ((VaultExplorerForm)sender).BrowseItemsOptionSet.GetValueOrDefault();
            }
        }

        /// <summary>
        /// The enabled flags are switched before autoselection runs, so from here on
        /// CurrentActivePresenter returns the dialog presenter.
        /// </summary>
        private void CustomForm_OnModalShow(object sender, EventArgs e)
        {
            this.DialogPresenter.StartModalShow();
            this.DialogPresenter.IsDisabled = false;
            this.PanelPresenter.IsDisabled = true;
            this.DialogPresenter.SetAutoselectionCommand(this.vaultState, this.folderTypeFilter, this.contentTypeFilter);

            this.ModalVaultExplorer.SetVisible(true);
        }

        /// <summary>
        /// The state is saved while the dialog is still enabled, so CurrentActivePresenter is the
        /// dialog presenter when SaveToIni runs. Selection is pushed to the form only when the
        /// active tab has a plugin.
        /// </summary>
        private void CustomForm_OnModalClose(object sender, EventArgs e)
        {
            this.SaveToIni(this.CurrentActivePresenter);
            this.customForm.SetCurrentVault(this.DialogPresenter.CurrentVault);

            var currentPlugin = this.CurrentActivePresenter.MainViewModel.GetCurrentTabPlugin();
            if (currentPlugin != null)
            {
                this.customForm.OnSelectionChanged(this.CurrentActivePresenter.GetCurrentSelection());
            }

            // Resets the browse options to the file-name option, so the next modal show starts
            // from it unless the explorer sets options again.
            this.DialogPresenter.BrowseItemsOptions = new TBrowseItemsOptionSet(TBrowseItemsOption.FileName);

            this.DialogPresenter.IsDisabled = true;
            this.PanelPresenter.IsDisabled = false;
            // When the closing tab is the advanced-search plugin, the filters and vault state are
            // kept for the next show. Otherwise they are cleared, and that includes the case where
            // there is no tab plugin, since a null ID never equals the plugin ID.
            if (currentPlugin?.ID != AdvancedSearchPluginID)
            {
                this.ClearModalFormState();
            }
            
            this.ModalVaultExplorer.ModalFormClosed(this.customForm);
            this.ModalVaultExplorer.SetVisible(false);
        }

        /// <summary>
        /// Resets the panel's search header, virtual folder buttons included, for code 0 when the
        /// data text contains the given request marker.
        /// </summary>
        public void HandleGuiManagerNotification(ITypedNotification notification)
        {
            if (this.PanelPresenter == null)
            {
                return;
            }
            
            int code = notification.GetNotificationCode();
            object notificationData = notification.GetNotificationData();

            // If the data is not an IGUIManagerNotification, the lifted comparison of null with -1
            // is false, so nothing happens.
            if (code == 0 && notificationData != null && (notificationData as IGUIManagerNotification)?.GetData().IndexOf("MNEDesignDataSubmitRequestVaultExplorer") > -1)
            {
                this.ResetSearchHeader(this.PanelPresenter, resetVirtualFolderButtons: true);
            }
        }

        /// <summary>
        /// Routes by notification type and then by code. A refresh runs at once only when the panel
        /// is visible, and for most codes also active; otherwise it is scheduled for later.
        /// </summary>
        public void NotifyModalVaultExplorer(ITypedNotification notification)
        {
            if (this.PanelPresenter == null)
            {
                return;
            }

            var code = notification.GetNotificationCode();
            var notificationType = notification.GetNotificationType();

            switch (notificationType)
            {
                case "melnotro.dxp.edm":

                    switch (code)
                    {
                        case 1:
                            // Code 1 checks visibility only, whereas codes 3, 2, 5 and 12 also
                            // require the panel to be active.
                            if (!this.IsPanelVisible)
                            {
                                this.ScheduleDeferRefreshVaultsAction(RefreshVaultActionKind.All);
                            }
                            else
                            {
                                // The enabled presenter refreshes first; RefreshVaultsCommand
                                // queues the other one on the dispatcher.
                                this.RefreshVaultsCommand(this.PanelPresenter.IsDisabled, action: RefreshVaultActionKind.All);
                            }
                            break;

                        case 3:
                            if (!this.IsPanelVisible || !this.IsPanelActive)
                            {
                                this.ScheduleDeferRefreshVaultsAction(RefreshVaultActionKind.VaultContent);
                            }
                            else
                            {
                                this.PanelPresenter.RefreshVaultCommand(RefreshVaultActionKind.VaultContent);
                            }
                            break;

                        case 2:
                        case 5:
                            if (!this.IsPanelVisible || !this.IsPanelActive)
                            {
                                this.ScheduleDeferRefreshFolderAction();
                            }
                            else
                            {
                                // When run at once, both presenters refresh revisions; the
                                // deferred path only refreshes the panel's current folder.
                                this.PanelPresenter.RefreshItemRevision();
                                this.DialogPresenter.RefreshItemRevision();
                            }
                            break;

                        case 10:
                            // Returns from the whole method, not just the switch, when the data
                            // has another type.
                            var notificationData = notification.GetNotificationData() as DXP.IDataForEDM_Notification;
                            if (notificationData == null)
                            {
                                return;
                            }

                            // Folder cache states are cleared before the panel is told about
                            // deletions. The GUID text is split on '|', so "a|b" becomes ["a",
                            // "b"].
                            FoldersCacheStateManager.ClearStates();
                            var itemGuids = notificationData.GetDItemGUID().Split('|').ToList();
                            this.PanelPresenter?.NotifyItemsDeleted(itemGuids);
                            break;

                        case 12:
                            // Revision state changes reach the panel presenter at once whatever
                            // its visibility; only the folder refresh is deferred.
                            this.PanelPresenter?.OnRevisionsStateChanged();
                            if (!this.IsPanelVisible || !this.IsPanelActive)
                            {
                                this.ScheduleDeferRefreshFolderAction();
                            }
                            else
                            {
                                this.PanelPresenter.RefreshCurrentFolder();
                            }
                            break;
                    }

                    break;

                case "melnotro.dxp.view":
                    switch (code)
                    {
                        // A new view is created, which encloses one instance of a Vault Explorer.
                        case 6:
                            this.Initialize();
                            break;

                        // A view is closed. Vault Explorer saves the last navigated state to ini files.
                        case 7:
                            this.SaveToIni(this.PanelPresenter);
                            this.SaveToIni(this.DialogPresenter);
                            break;
                    }

                    break;

                case "melnotro.dxp.system":
                    this.HandleSystemNotification(notification);
                    break;
            }
        }

        /// <summary>
        /// Overwrites any pending folder refresh, so repeated notifications while hidden collapse
        /// into one refresh.
        /// </summary>
        private void ScheduleDeferRefreshFolderAction()
        {
            this.defferRefreshFolderAction = () => { this.PanelPresenter.RefreshCurrentFolder(); };
        }

        private void ScheduleDeferRefreshVaultsAction(RefreshVaultActionKind action)
        {
            // Which presenter is enabled is read when the action is scheduled, not when it runs,
            // so the refresh order follows the state at the time of the notification.
            bool startFromDialog = this.PanelPresenter.IsDisabled;
            this.defferUpdateAction = () => { this.RefreshVaultsCommand(startFromDialog, action); };
        }

        /// <summary>
        /// System and GUI manager notifications are handled here. Afterwards every non-null
        /// notification goes to the panel view model, whatever its type.
        /// </summary>
        public void NotifyPanelVaultExplorer(ITypedNotification notification)
        {
            if (this.PanelPresenter == null || notification == null)
            {
                return;
            }

            var notificationType = notification.GetNotificationType();

            switch (notificationType)
            {
                case "melnotro.dxp.system":
                    this.HandleSystemNotification(notification);
                    break;

                case "melnotro.dxp.guimanager":
                    this.HandleGuiManagerNotification(notification);
                    break;
            }

            this.PanelPresenter.MainViewModel.NotifyFromSystem(notification);
        }

        public bool Visible
        {
            get
            {
                // True when either the panel form or the dialog view model is visible; a missing
                // form or model counts as not visible.
                return (this.MainServerPanelForm?.Visible).GetValueOrDefault() || (this.DialogPresenter?.MainViewModel?.Visible).GetValueOrDefault();
            }
        }

        public bool IsPanelVisible => (this.MainServerPanelForm?.Visible).GetValueOrDefault();

        public bool IsPanelActive => (this.MainServerPanelForm?.IsActive).GetValueOrDefault();

        /// <summary>
        /// Codes 24 and 25 are only logged, and all other codes are ignored.
        /// </summary>
        private void HandleSystemNotification(ITypedNotification notification)
        {
            switch (notification.GetNotificationCode())
            {
                case 24:
                    Logger.Info("SystemNotification: Server is connected.");
                    break;
                case 25:
                    Logger.Info("SystemNotification: Server is disconnected.");
                    break;
            }
        }

        /// <summary>
        /// The chosen presenter refreshes synchronously. The other is queued at Background priority
        /// on the current thread's dispatcher, so it runs after pending work of higher priority.
        /// Example: with startFromDialog true, the dialog refreshes now and the panel later.
        /// </summary>
        private void RefreshVaultsCommand(bool startFromDialog, RefreshVaultActionKind action)
        {
            var initPresenter = startFromDialog ? this.DialogPresenter : this.PanelPresenter;
            var deferPresenter = startFromDialog ? this.PanelPresenter : this.DialogPresenter;

            initPresenter.RefreshVaultCommand(action);
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new Action<RefreshVaultActionKind>(deferPresenter.RefreshVaultCommand), action);
        }

        private void UpdateFeaturesAvailability()
        {
            // Comparing with true turns a missing server manager or user info, which yields null,
            // into false.
            var result = EDP.Utils.GetDXPServerManager()?.GetUserInfo()?.StrictFeatureAllowed("Melnotro_AFS_Component_WhereUsed") == true;
            Logger.Info(result ? "'Melnotro_AFS_Component_WhereUsed' feature is available." : "'Melnotro_AFS_Component_WhereUsed' feature is not available.");
        }

        private void DialogPresenter_OnVaultSelectionChanged(object sender, VaultSelectionEventArgs e)
        {
            this.customForm?.OnSelectionChanged(e);
        }

        /// <summary>
        /// Folder moves in the panel are repeated on the dialog presenter, and the original sender
        /// is passed on.
        /// </summary>
        private void PanelPresenter_OnMoveFolders(object sender, MoveFoldersEventArgs e)
        {
            this.DialogPresenter.MoveFolders(sender, e);
        }

        private void OnLoadFromIniRequest(object sender, EventArgs e)
        {
            this.LoadFromIni(sender as ISingleVaultPresenter);
        }

        private void OnSaveToIniRequest(object sender, EventArgs e)
        {
            this.SaveToIni(sender as ISingleVaultPresenter);
        }

        /// <summary>
        /// Runs once for each presenter that starts to initialize. Plugins load only the first
        /// time, but imports are satisfied and plugins applied for every presenter, all under the
        /// lock.
        /// </summary>
        private void Presenter_OnStartInitialization(object sender, EventArgs e)
        {
            lock (this.initializationLock)
            {
                if (!this.wasInitialized)
                {
                    this.wasInitialized = true;
                    LoadPlugins();
                }

                ISingleVaultPresenter presenter = (ISingleVaultPresenter)sender;
                ComponentCompositionService.Instance.SatisfyImportsOnce(presenter);
                this.ApplyPlugins(presenter);
            }
        }

        /// <summary>
        /// Only the non-modal presenter reads the last focused vault GUID, with an empty string as
        /// the default. It is stored for InitAggregatorControl and ApplyPlugins and published to
        /// UserStateManager.
        /// </summary>
        private void LoadFromIni(ISingleVaultPresenter presenter)
        {
            var reader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader("EDesignData");

            if (!presenter.IsModal)
            {
                var vaultSection = VaultManager.Instance.OptionsManager.GetVaultIniSection(CLayoutOptionsKey.Lay, string.Empty);
                this.previousVaultGuid = VaultManager.Instance.OptionsManager.ReadString(vaultSection, "FocusedVaultGUID", "");
                UserStateManager.LastVaultGuid = this.previousVaultGuid;
            }

            presenter.LoadFromIni(reader);
        }

        private void SaveToIni(ISingleVaultPresenter presenter)
        {
            if (!presenter.IsModal)
            {
                // The GUID is always taken from the panel presenter, which is the non-modal one;
                // an empty string is written when no vault is current.
                string currentVaultGUID = (this.PanelPresenter.CurrentVault != null) ? this.PanelPresenter.CurrentVault.GetVaultGUID() : "";
                VaultManager.Instance.OptionsManager.WriteString(CLayoutOptionsKey.Lay, "FocusedVaultGUID", currentVaultGUID);
            }

            presenter.SaveToIni(VaultManager.Instance.OptionsManager.OptionsWriter);
        }

        private void LoadPlugins()
        {
            // .NET services and plugins are imported before PluginsManager.ImportDelphi runs.
            this.ImportDotNetServicesAndPlugins();
            PluginsManager.Instance.ImportDelphi();
        }

        /// <summary>
        /// Builds a thread-safe MEF container over four assemblies and exports the container to
        /// itself, as both ExportProvider and CompositionContainer, so parts can import it.
        /// GetExportedValue throws unless exactly one matching composition service export exists.
        /// </summary>
        private void ImportDotNetServicesAndPlugins()
        {
            var aggregateCatalog = new AggregateCatalog();
            this.RegisterCatalogsWithDotNetServices(aggregateCatalog.Catalogs);

            var container = new CompositionContainer(aggregateCatalog, true);
            AttributedModelServices.ComposeExportedValue(container, (ExportProvider)container);
            AttributedModelServices.ComposeExportedValue(container, container);

            this.CompositionService = container.GetExportedValue<IComponentCompositionService>();
            this.CompositionService.RegisterComponent(PluginsManager.Instance as IPluginsManager);
            this.CompositionService.RegisterComponent(UserStateManager.Instance as IUserVaultPreferencesService);
            PluginsManager.Instance.ImportDotNet(container, aggregateCatalog.Catalogs);
        }

        private void RegisterCatalogsWithDotNetServices(ICollection<ComposablePartCatalog> catalogs)
        {
            // Each catalog covers the whole assembly that defines the given type.
            catalogs.Add(new AssemblyCatalog(Assembly.GetAssembly(typeof(ComponentCompositionService))));
            catalogs.Add(new AssemblyCatalog(Assembly.GetAssembly(typeof(PluginsManager))));
            catalogs.Add(new AssemblyCatalog(Assembly.GetAssembly(typeof(VaultExplorer.Wpf.Views.MainViewDialog))));
            catalogs.Add(new AssemblyCatalog(Assembly.GetAssembly(typeof(ISearchService))));
        }

        /// <summary>
        /// Aggregators are applied to both presenters. Virtual folders are initialized with the
        /// previous vault, and the search header is reset, only for the non-modal presenter.
        /// </summary>
        private void ApplyPlugins(ISingleVaultPresenter presenter)
        {
            var pluginManager = PluginsManager.Instance;
            var aggregators = pluginManager.PluginsAggregators?.ToList();
            this.folderProperties = pluginManager.PluginsFolderProperties?.ToList();
            presenter.FolderProperties = this.folderProperties;

            if (aggregators != null)
            {
                foreach (var aggregator in aggregators)
                {
                    this.InitAggregatorControl(aggregator, presenter);
                }
            }

            if (!presenter.IsModal)
            {
                var pluginStates = pluginManager.PluginsVirtualFolders?.ToList();
                if (pluginStates != null)
                {
                    var previousVault = UserStateManager.GetVault(this.previousVaultGuid);
                    foreach (var pluginState in pluginStates)
                    {
                        pluginState.Initialize(previousVault, null);
                    }
                }

                this.ResetSearchHeader(presenter);
            }
        }

        /// <summary>
        /// Does nothing for modal or null presenters, or when the advanced-search aggregator or the
        /// part-request folder is not loaded. Otherwise the folder is set up for the current vault,
        /// with a reset marker when asked, and its header buttons are handed to the aggregator.
        /// </summary>
        private void ResetSearchHeader(ISingleVaultPresenter presenter, bool resetVirtualFolderButtons = false)
        {
            if (presenter == null || presenter.IsModal)
            {
                return;
            }

            var pluginAggregator = PluginsManager.Instance.PluginsAggregators?.FirstOrDefault(
                i => i.ID == AdvancedSearchPluginID);

            if (pluginAggregator != null)
            {
                var pluginVirtualFolder = PluginsManager.Instance.PluginsVirtualFolders?.FirstOrDefault(
                    i => i.ID == PartRequestPluginID);

                if (pluginVirtualFolder != null)
                {
                    pluginVirtualFolder.Initialize(presenter.CurrentVault, resetVirtualFolderButtons ? "ResetHeaderButtons" : null);
                    pluginAggregator.SetupButtons(presenter.Name, pluginVirtualFolder.HeaderButtons);
                }
            }
        }

        private void OnCurrentVaultChanged(object sender, EventArgs e)
        {
            this.ResetSearchHeader(sender as ISingleVaultPresenter, true);
        }

        private void PluginsAggregator_OnFinishExecution(object sender, ResultsEventArgs e)
        {
            IAggregatorPlugin sortedPlugin = sender as IAggregatorPlugin;

            if (sortedPlugin == null)
            {
                return;
            }

            IMainViewModel viewModel;

            // Any Id other than the dialog presenter's name, including an unknown one, goes to the
            // panel form's view model.
            if (this.DialogPresenter != null && e.Id == this.DialogPresenter.Name)
            {
                viewModel = this.DialogPresenter.MainViewModel;
            }
            else
            {
                viewModel = this.MainServerPanelForm.GetMainViewModel();
            }

            viewModel.ShowTab(sortedPlugin.DisplayNameTreeNode);
        }

        /// <summary>
        /// Clears the stored modal inputs and applies an empty autoselection to the dialog
        /// presenter so it drops the old target.
        /// </summary>
        private void ClearModalFormState()
        {
            this.folderTypeFilter = string.Empty;
            this.contentTypeFilter = string.Empty;
            this.vaultState = null;
            this.DialogPresenter.SetAutoselectionCommand(null, string.Empty, string.Empty);
        }

        public void NotifyItemsDeleted(List<string> itemGuids)
        {
            // Goes to the dialog presenter while the modal form is shown, and to the panel
            // presenter otherwise.
            this.CurrentActivePresenter?.NotifyItemsDeleted(itemGuids);
        }
    }
}
