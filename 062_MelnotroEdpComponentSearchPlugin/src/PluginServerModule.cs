/*
 * Hosts a component search panel inside the host application and acts as its link to the host. It
 * turns host commands, host notifications and calls on its search and cache interfaces into work
 * on a single PanelControl. The constructor builds a view container, then the services, the panel
 * and its server view, registers the view, and clears the persistent panel cache when needed.
 * Notification handlers are registered on the first ReceiveNotification call, and most of them
 * move work onto the dispatcher captured in the constructor. Panel startup goes through
 * StartPanel, which the isStartupCompleted flag guards; a server disconnect clears that flag so
 * the panel can start again. Command handlers read name/value parameters from a StringBuilder, and
 * the dialog commands append their results back to it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.Search.Common.X2.Analytics;
using Melnotro.Edp.ComponentSearch.ServerWrapper;
using Melnotro.Edp.ComponentSearch.ServerWrapper.CachingService;
using Melnotro.Edp.ComponentSearch.Interfaces.CachingService;
using Rt_EDMS;
using Melnotro.Edp.ComponentSearch.Interfaces.Generics;
using Melnotro.Edp.ComponentSearch.Plugin.Generics;
using Melnotro.Edp.ComponentSearch.Plugin.Properties;
using Melnotro.Edp.ComponentSearch.Plugin.Settings;
using Melnotro.Edp.ComponentSearch.Plugin.Utils;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Generics;
using Melnotro.Edp.ComponentSearch.ServerWrapper.Utils;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.ComponentSearch.View.Utils.Analytics;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Generics;
using Melnotro.Edp.ComponentSearch.View.Views.Settings;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.UI.Utils;
using Melnotro.GenericComponents.Contracts;
using Melnotro.GenericComponents.Contracts.Filters;
using Autofac;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_ComponentSearch;
using RT_DragDrop;
using RT_VcsInterfaces;
using DXP;
using Melnotro.Edp.ComponentSearch.View;
using System.Text;
using System.Diagnostics;
using MessageBox = Melnotro.Controls.Wpf.MessageBox;

namespace Melnotro.Edp.ComponentSearch.Plugin
{
    /// <summary>
    /// AutoDispatch lets COM clients reach the public members of this class through a late-bound
    /// dispatch interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    internal class PluginServerModule : ServerModule, IComponentSearch
        , IComponentSearchCache
        , ICacheManager
    {
        /// <summary>
        /// The notification code paired with the "melnotro.dxp.guimanager" type filter in
        /// ReceiveNotification; only GUI-manager notifications with this code reach
        /// GuiManagerNotification.
        /// </summary>
        private const int GuiManagerNotificationTreeRefreshed = 0;
        /// <summary>
        /// Used as the server view's name and as the panel name for the GUI manager's visibility
        /// and activation calls in OpenMultipleComponents.
        /// </summary>
        public const string ViewName = "Melnotro.Edp.ComponentSearch.Plugin";
        /// <summary>
        /// Passed to ComponentSearchPanelView as the panel name, next to the view name.
        /// </summary>
        private const string PanelName = "Components";
        /// <summary>
        /// Created in the constructor before the server view, so it is set even when
        /// CreateServerView returns null; every command and notification ends up calling into it.
        /// </summary>
        private readonly PanelControl panel;
        /// <summary>
        /// Assigned only when a server view exists. The Autofac container is built on the first
        /// read of Value, which the constructor triggers at once through
        /// DeleteComponentsPanelCacheIfNeeded.
        /// </summary>
        private readonly Lazy<IContainer> cacheManagementContainer;
        /// <summary>
        /// Resolved once in the constructor and returned as-is by GetOptions.
        /// </summary>
        private readonly IComponentSearchOptions options;

        /// <summary>
        /// Set to true by StartPanel and reset by OnDxpServerDisconnected. The panel-state,
        /// shutdown and server-connected handlers read it to decide whether to start, unload or
        /// skip work.
        /// </summary>
        private bool isStartupCompleted;
        /// <summary>
        /// The dispatcher of the thread that ran the constructor. The notification handlers use it
        /// to run panel work synchronously at Send priority. It stays null if no server view was
        /// created.
        /// </summary>
        private Dispatcher dispatcher;
        /// <summary>
        /// Looks up a caching client by vault GUID for the vault query methods at the end of the
        /// class; a failed lookup makes those methods return null or false.
        /// </summary>
        private IVaultCachingClientFactory cachingClientFactory;
        private View.ViewContainer viewContainer;
        /// <summary>
        /// Null until the first notification arrives, so it also records whether the handler table
        /// has been built.
        /// </summary>
        private NotificationHandlers handlers;
        /// <summary>
        /// Set only by the GenericComponentsLoaded notification and reported to telemetry at
        /// shutdown.
        /// </summary>
        private bool isGenericComponentsLoaded = false;

        /// <summary>
        /// Should be a field to be accessible from any thread context, like during Global Modules Initialization.
        /// </summary>
        private ComponentSearchPanelView panelView;

        /// <summary>
        /// The order matters. Logging and parameter utilities come first, then the view container,
        /// which the caching factory, the options and InitServices all resolve from. Panel-loading
        /// tracking starts before the panel is built. If CreateServerView returns null, the
        /// constructor stops early and leaves the dispatcher, the view registration and the cache
        /// container unset.
        /// </summary>
        public PluginServerModule(IClient argClient, string argModuleName) : base(argModuleName)
        {
            UILoggerInitializer.Initialize();
            ParameterUtils.InitParameterUtils();
            viewContainer = new View.ViewContainer();
            // No extra constructor parameters are supplied, so the factory is built only from the
            // container's registrations.
            this.cachingClientFactory = viewContainer.ResolveParams<IVaultCachingClientFactory>(Array.Empty<KeyValuePair<string, object>>());
            this.options = viewContainer.Resolve<IComponentSearchOptions>();
            InitServices();
            PanelStartupPerformanceTracker.TrackPanelLoadingStarted();
            // The result of the editor-license check decides the mode the panel is created in.
            bool isDxpPhysical = DXP.Utils.IsUsingEditorLicense(this);
            this.panel = new PanelControl(viewContainer, isDxpPhysical);
            IServerView serverView = CreateServerView(ViewName);
            // Handed to the panel before the null check, so the panel also receives a null view
            // when creation fails.
            this.panel.SetServerView(serverView);
            if (serverView == null)
            {
                return;
            }
            // Captured here, after the early return, so it is set only when a server view exists;
            // handlers that reach it read it without checking for null.
            dispatcher = Dispatcher.CurrentDispatcher;

            // The view is registered both with this module and with the global client.
            AddServerView(serverView);
            GlobalVars.Client.AddServerView(serverView);
            this.cacheManagementContainer = new Lazy<IContainer>(BuildCacheManagementContainer);
            // Runs during construction. Any failure, including building the cache container, is
            // caught inside and traced, so the module is still created.
            DeleteComponentsPanelCacheIfNeeded();
        }

        /// <summary>
        /// Registers named factories instead of pages. Each lambda builds a new page over the
        /// shared view container whenever the host asks for that page.
        /// </summary>
        protected override void RegisterOptionsPages()
        {
            base.RegisterOptionsPageCreator("ComponentTypesSettingsForm",
                () => { return new OptionsPage(new ComponentTypesSettingsForm(this.viewContainer)); });
            base.RegisterOptionsPageCreator("ComponentSearch",
                () => { return new ComponentSearchOptionsPage(this.viewContainer); });
        }

        /// <summary>
        /// DbCachingManager gets a new instance on each resolve. The vault file cache is fetched
        /// from EDP.Utils on its first resolve and then shared by the container. CacheClearer is
        /// registered as its own type, so scopes can build it with any of these registrations it
        /// needs.
        /// </summary>
        private static IContainer BuildCacheManagementContainer()
        {
            ContainerBuilder containerBuilder = new ContainerBuilder();
            containerBuilder.RegisterType<DbCachingManager>().As<IDbCachingManager>();
            containerBuilder.Register(c => EDP.Utils.GetEDMS_VaultFileCache()).As<IEDMS_VaultFileCache>().SingleInstance();
            containerBuilder.RegisterType<CacheClearer>();
            return containerBuilder.Build();
        }

        /// <summary>
        /// Sets up static service entry points that other code reaches without the container. The
        /// generic components service is built over the cache resolved from the view container.
        /// </summary>
        private void InitServices()
        {
            UlbExtensions.Initialize();
            Interfaces.ServiceFactory.Init(new ServiceProvider());
            GenericComponentsServiceEntry.Init(new GenericComponentsService(viewContainer.Resolve<IGenericComponentsCache>()), new GenericTypedFiltersComparer());
        }

        /// <summary>
        /// Maps host command names to handlers. Each handler receives the current view and a
        /// mutable parameter buffer, which ChangeComponentType and ReplaceManagedComponent also use
        /// to return their results.
        /// </summary>
        protected override void InitializeCommands()
        {
            CommandLauncher launcher = (CommandLauncher)base.CommandLauncher;
            launcher.RegisterCommand("SearchComponent", new CommandProc(SearchInLibraries), null);
            launcher.RegisterCommand("ReplaceManagedComponent", new CommandProc(this.ReplaceManagedComponent), null);
            launcher.RegisterCommand("ChangeComponentType", new CommandProc(this.ChangeComponentType), null);
            launcher.RegisterCommand("OpenMultipleComponents_URL", new CommandProc(this.OpenMultipleComponents), null);
            launcher.RegisterCommand("SearchComponentAllRevisions", new CommandProc(this.SearchComponentAllRevisions), null);
        }

        /// <summary>
        /// Same as SearchComponent except that the search covers all revisions.
        /// </summary>
        private void SearchComponentAllRevisions(IServerDocumentView argView, StringBuilder argParameters)
        {
            DoSearchInLibraries(argParameters.ToString(), true);
        }

        private void SearchInLibraries(IServerDocumentView argView, StringBuilder argParameters)
        {
            DoSearchInLibraries(argParameters.ToString());
        }

        /// <summary>
        /// Returns as soon as the work is queued, so the host command does not wait for the search.
        /// The thread-pool hop then posts the search onto the application's UI dispatcher.
        /// </summary>
        private void DoSearchInLibraries(string request, bool forceAllRevisions = false)
        {
            // Lets commands arriving after an incomplete construction do nothing.
            if (panel == null) return;
            Task.Run(async () =>
            {
                await System.Windows.Application.Current.Dispatcher.BeginInvoke(async () =>
                {
                    // Exceptions from the search are caught inside the dispatched lambda, so they
                    // do not reach the dispatcher or the thread-pool task.
                    try
                    {
                        await panel.SearchAsync(request, forceAllRevisions);
                    }
                    catch (Exception e)
                    {
                    }
                });
            });
        }

        /// <summary>
        /// Clears the persistent cache only when CacheClearer decides it is needed. Everything is
        /// wrapped so that startup failures are only written to Trace.
        /// </summary>
        private void DeleteComponentsPanelCacheIfNeeded()
        {
            try
            {
                // The scope is disposed right after the call, which also disposes whatever it
                // created, including the DbCachingManager resolved per request.
                using (ILifetimeScope scope = cacheManagementContainer.Value.BeginLifetimeScope())
                {
                    scope.Resolve<CacheClearer>().DeletePersistentCacheIfNeeded();
                }
            }
            catch (Exception exception)
            {
                Trace.WriteLine(exception);
            }
        }

        /// <summary>
        /// Builds a fresh scope for each call. Unlike the constructor path, exceptions here go to
        /// the caller.
        /// </summary>
        public long GetCacheSize()
        {
            using (ILifetimeScope scope = cacheManagementContainer.Value.BeginLifetimeScope())
            {
                return scope.Resolve<CacheClearer>().GetCacheSize();
            }
        }

        /// <summary>
        /// Runs CacheClearer in its own short-lived scope; any exception goes to the caller.
        /// </summary>
        public void ClearCache()
        {
            using (ILifetimeScope scope = cacheManagementContainer.Value.BeginLifetimeScope())
            {
                scope.Resolve<CacheClearer>().Run();
            }
        }

        /// <summary>
        /// Shows and activates the panel before checking the parameters, so the panel is visible
        /// even when validation then shows an error.
        /// </summary>
        private void OpenMultipleComponents(IServerDocumentView argView, StringBuilder argParameters)
        {
            IGUIManager guiM = GlobalVars.Client.GetGUIManager();
            guiM.SetPanelVisibleInCurrentForm(ViewName, true);
            guiM.SetPanelActiveInCurrentForm(ViewName);
            // %7C is the URL encoding of '|', so encoded separators become pipes again before the
            // parameter lookups.
            string param = argParameters.Replace("%7C", "|").ToString();
            string vaultGuid = string.Empty;
            string reportParamValue = string.Empty;
            string revisionGuids = string.Empty;
            DXP.Utils.GetParamterValue(param, "VaultGUID", ref vaultGuid);
            DXP.Utils.GetParamterValue(param, "HealthReport", ref reportParamValue);
            DXP.Utils.GetParamterValue(param, "RevisionGUID", ref revisionGuids);
            // Checks run in a fixed order: the vault GUID must parse, it must match the current
            // enterprise vault, and at least one of HealthReport or RevisionGUID must be present.
            // The first failure shows its message and stops.
            if (string.IsNullOrEmpty(vaultGuid) || !Guid.TryParse(vaultGuid, out _))
            {
                MessageBox.ShowError(Resources.InvalidVaultGuidErrorMsg, "Error");
                return;
            }

            // With no enterprise vault the null-conditional gives null, so the ordinal,
            // case-sensitive comparison fails and the other-server error is shown.
            string vaultGuidCurrent = EDP.Utils.GetDXPServerManager().GetEnterpriseVault()?.GetVaultGUID();
            if (!string.Equals(vaultGuidCurrent, vaultGuid))
            {
                MessageBox.ShowError(Resources.CmptFromAnotherServerErrorMsg, "Error");
                return;
            }
            if (string.IsNullOrEmpty(reportParamValue) && string.IsNullOrEmpty(revisionGuids))
            {
                MessageBox.ShowError(Resources.NoCmptDataErrorMsg, "Error");
                return;
            }
            // RevisionGUID carries several GUIDs joined by '&'. StringSplitOptions.None keeps
            // empty pieces, and those then fail TryParse below.
            string[] revisionGuidsList = string.IsNullOrEmpty(revisionGuids)
                ? Array.Empty<string>()
                : revisionGuids.Split(new[] { '&' }, StringSplitOptions.None);
            List<string> validRevisionsGuidsList = new List<string>();
            // For "a&b&c" where only b fails to parse, the list becomes [a, c]. When every piece
            // fails, an error is shown. When RevisionGUID is empty but a HealthReport value
            // exists, this block is skipped and an empty list goes on.
            if (revisionGuidsList.Any())
            {
                foreach (var revisionGuid in revisionGuidsList)
                {
                    if (Guid.TryParse(revisionGuid, out _))
                    {
                        validRevisionsGuidsList.Add(revisionGuid);
                    }
                }

                if (!validRevisionsGuidsList.Any())
                {
                    MessageBox.ShowError(Resources.NoCmptDataErrorMsg, "Error");
                    return;
                }
            }

            this.panel?.ExecuteMultipleComponentsSearch(reportParamValue, validRevisionsGuidsList);
        }

        /// <summary>
        /// Reads the current type GUID (empty when absent) and shows a modal type-picker dialog.
        /// The result is returned by appending to the caller's buffer.
        /// </summary>
        private void ChangeComponentType(IServerDocumentView argView, StringBuilder argParameters)
        {
            string param = argParameters.ToString();
            string currentComponentTypeGuid = string.Empty;
            DXP.Utils.GetParamterValue(param, "CurrentComponentTypeGUID", ref currentComponentTypeGuid);
            string resultComponentTypeGuid;
            bool dialogResult = ChangeComponentTypeDialog.ShowDialog(currentComponentTypeGuid, out resultComponentTypeGuid);
            string returnParams = String.Empty;
            // ResultComponentTypeGUID is written only on success, while DialogResult is always
            // written as "True" or "False" by bool.ToString.
            if (dialogResult)
            {
                DXP.Utils.SetParamterValue(ref returnParams, "ResultComponentTypeGUID", resultComponentTypeGuid);
            }

            DXP.Utils.SetParamterValue(ref returnParams, "DialogResult", dialogResult.ToString());
            // The pipe separates the reply from the request parameters already in the buffer; the
            // caller reads both from the same StringBuilder.
            argParameters.Append("|");
            argParameters.Append(returnParams);
        }
        
        /// <summary>
        /// Parameters missing from the request stay empty strings and pass into the identifier
        /// unchecked.
        /// </summary>
        private void ReplaceManagedComponent(IServerDocumentView argView, StringBuilder argParameters)
        {
            string param = argParameters.ToString();
            string vaultGuid = string.Empty;
            string itemGuid = string.Empty;
            string revisionGuid = string.Empty;
            DXP.Utils.GetParamterValue(param, "VaultGUID", ref vaultGuid);
            DXP.Utils.GetParamterValue(param, "ItemGUID", ref itemGuid);
            DXP.Utils.GetParamterValue(param, "RevisionGUID", ref revisionGuid);

            ManagedComponentIdentifier component = new ManagedComponentIdentifier {
                VaultGUID = vaultGuid,
                ItemGUID = itemGuid,
                RevisionGUID = revisionGuid
            };

            ManagedComponentSearchDialogResult dialogResult = ShowManagedComponentReplaceDialog(component);
            string result = string.Empty;
            // DialogResult is always written. The three new GUIDs are added after it only when the
            // dialog succeeded, taken from the component the dialog returned.
            DXP.Utils.SetParamterValue(ref result, "DialogResult", dialogResult.IsSuccess.ToString());
            if (dialogResult.IsSuccess)
            {
                DXP.Utils.SetParamterValue(ref result, "NewVaultGUID", dialogResult.Component.VaultGUID);
                DXP.Utils.SetParamterValue(ref result, "NewItemGUID", dialogResult.Component.ItemGUID);
                DXP.Utils.SetParamterValue(ref result, "NewRevisionGUID", dialogResult.Component.RevisionGUID);
            }

            // Appended after the request text behind a pipe, in the same way as
            // ChangeComponentType.
            argParameters.Append("|");
            argParameters.Append(result);
       }

        /// <summary>
        /// This module opens no document kinds of its own, so every request gets null.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        /// <summary>
        /// Keeps the view in panelView, the field most notification handlers check before they do
        /// anything. It also subscribes to state changes, which can start the panel on first
        /// display.
        /// </summary>
        public override IServerView CreateServerView(string argName)
        {
            panelView = new ComponentSearchPanelView(this.panel, argName, PanelName);
			panelView.PanelStateChanged += PanelViewStateChanged;
            return panelView;
        }

        /// <summary>
        /// Hiding the panel (false state) is ignored. The first show before startup runs StartPanel
        /// synchronously on the UI thread. Whichever comes first, this or
        /// ApplicationStartupCompleteNotification, does the start, and the flag check inside
        /// StartPanel turns the other into a no-op.
        /// </summary>
        private void PanelViewStateChanged(object sender, PanelStateEventArgs e)
        {
            if (!e.State)
            {
                return;
            }
            
            if (!isStartupCompleted)
            {
                dispatcher.Invoke(StartPanel, DispatcherPriority.Send);
            }
        }

        /// <summary>
        /// Only the first call does anything. It turns off the host's default notification routing
        /// for this module and builds a handler table that, by its filters, covers later
        /// notifications. The notification passed to this first call is not handed to any handler
        /// here.
        /// </summary>
        public override void ReceiveNotification(INotification argNotification)
        {
            if (handlers == null)
            {
                GlobalVars.Client.DisableServerNotificationHandler(this);
                this.handlers = new NotificationHandlers(this);
                // Clears the new table before the registrations below.
                handlers.UnregisterHandlers();
                // Each entry pairs a notification interface and a code, or a type string, with the
                // method it is forwarded to; notifications matching no filter are not routed by
                // these entries.
                handlers.RegisterHandler(
                        new FilteredNotificationHandler<IViewNotification>(ApplicationShutdownStartedNotification)
                            .WithCode(7));
                handlers.RegisterHandler(
                        new FilteredNotificationHandler<IViewNotification>(ApplicationStartupCompleteNotification)
                            .WithCode(6));
                // Filters on both the type string and the code constant, so other GUI-manager
                // notifications are not forwarded.
                handlers.RegisterHandler(new FilteredNotificationHandler<ITypedNotification>(GuiManagerNotification)
                    .WithType("melnotro.dxp.guimanager").WithCode(GuiManagerNotificationTreeRefreshed));

                // All six document codes go to the same method, which switches on the code again
                // to pick the action.
                handlers.RegisterHandler(
                        new FilteredNotificationHandler<IDocumentNotification>(DocumentNotification).WithCode(
                            10)); // DOCUMENT_View_Loaded
                handlers.RegisterHandler(
                        new FilteredNotificationHandler<IDocumentNotification>(DocumentNotification).WithCode(
                            19)); // Document_View_Closed
                handlers.RegisterHandler(
                        new FilteredNotificationHandler<IDocumentNotification>(DocumentNotification).WithCode(
                            3)); // Document_View_Activating
                handlers.RegisterHandler(
                        new FilteredNotificationHandler<IDocumentNotification>(DocumentNotification).WithCode(
                            15)); // Document_Project_Activating
                handlers.RegisterHandler(
                        new FilteredNotificationHandler<IDocumentNotification>(DocumentNotification).WithCode(
                            43)); // Document_Released
                handlers.RegisterHandler(
                        new FilteredNotificationHandler<IDocumentNotification>(DocumentNotification).WithCode(
                            53)); // Document_DataModified

                handlers.RegisterHandler(
                        new FilteredNotificationHandler<IEDM_Notification>(EdmNotification).WithCode(2))
                    ; // EDM_File_Added_From_Server
                handlers.RegisterHandler(
                    new FilteredNotificationHandler<IEDM_Notification>(EdmNotification).WithCode(8)); // EDM_Folder_Updated
                handlers.RegisterHandler(
                        new FilteredNotificationHandler<IEDM_Notification>(EdmNotification).WithCode(1))
                    ; // EDM_ActiveVaultServerChanged
                // Item deletion goes to its own handler, which does not need the panel view to
                // exist.
                handlers.RegisterHandler(new FilteredNotificationHandler<IEDM_Notification>(EdmNotificationItemDeleted).WithCode(10)); // EDM_Item_Deleted

                handlers.RegisterHandler(new FilteredNotificationHandler<ISystemNotification>(SystemNotification).WithCode(0)); // System_LibraryContentUpdated
                handlers.RegisterHandler(new FilteredNotificationHandler<ISystemNotification>(SystemNotification).WithCode(37)); // System_InstalledLibrariesListChanged
                handlers.RegisterHandler(new FilteredNotificationHandler<ISystemNotification>(SystemNotification).WithCode(24)); // System_DXPServer_Connected
                handlers.RegisterHandler(new FilteredNotificationHandler<ISystemNotification>(SystemNotification).WithCode(25)); // System_DXPOffServer_Disconnected
                handlers.RegisterHandler(new FilteredNotificationHandler<ISystemNotification>(SystemNotification).WithCode(35)); // System_Refresh_LPM_Content
                handlers.RegisterHandler(new FilteredNotificationHandler<ISystemNotification>(SystemNotification).WithCode(26)); // System_Known_Servers_Changed

                // Drag-drop and VCS notifications are forwarded only for code 1.
                handlers.RegisterHandler(
                    new FilteredNotificationHandler<IDragDropNotification>(DragDropNotification).WithCode(1));
                handlers.RegisterHandler(
                    new FilteredNotificationHandler<IVCSNotification>(VCSNotification).WithCode(1));
                // Filtered by type only, so every portal code arrives and PortalNotification picks
                // the ones it handles.
                handlers.RegisterHandler(new FilteredNotificationHandler<IPortalNotification>(PortalNotification).WithType("melnotro.dxp.portal"));
                handlers.RegisterHandler(new FilteredNotificationHandler<IViewNotification>(GenericComponentsLoadedNotification).WithCode(220)); //GenericComponentsLoaded
            }
        }

        /// <summary>
        /// Only codes 0 and 6 refresh the workspaces. The call runs on the notifying thread rather
        /// than through the dispatcher, and the null-conditionals cover a panel without a view
        /// model.
        /// </summary>
        private void PortalNotification(IPortalNotification portalNotification)
        {
            int code = portalNotification.GetCode();
            if (code == 0 || code == 6)
            {
                panel?.ViewModel?.RefreshAvailableWorkSpaces(true);
            }
        }

        /// <summary>
        /// The generic-components telemetry is sent even when the panel never started, but options
        /// are saved and content unloaded only after a completed startup.
        /// </summary>
        private void ApplicationShutdownStartedNotification(IViewNotification argNotification)
        {
            if (this.panelView == null)
            {
                return;
            }

            // Resolved again at shutdown. When the container or the options are missing, the
            // enabled value sent to telemetry falls back to false.
            Interfaces.IInternalOptions options = this.viewContainer?.Resolve<Interfaces.IInternalOptions>();
            GenericComponentsMonitor.TrackIsGenericComponentEnabled(
                options?.IsGenericComponentsLogicEnabled ?? false,
                this.isGenericComponentsLoaded);

            if (this.isStartupCompleted)
            {
                dispatcher.Invoke(OnApplicationShutdownStarted, DispatcherPriority.Send);
            }
        }

        /// <summary>
        /// Starts the panel only once its view exists and has been created. Otherwise the later
        /// panel-state change does the start.
        /// </summary>
        private void ApplicationStartupCompleteNotification(IViewNotification argNotification)
        {
            if (this.panelView == null || !this.panelView.PanelCreated)
            {
                return;
            }
            dispatcher.Invoke(StartPanel, DispatcherPriority.Send);
        }

        private void GenericComponentsLoadedNotification(IViewNotification argNotification)
        {
            this.isGenericComponentsLoaded = true;
        }

        /// <summary>
        /// Reloads part-request commands only when the notification data mentions the part-request
        /// workflow tree.
        /// </summary>
        private void GuiManagerNotification(ITypedNotification guiNotification)
        {
            if (this.panelView == null)
            {
                return;
            }

            var endpoint = guiNotification.GetNotificationData() as IGUIManagerNotification;
            string partRequestWorkflowRcsTreeName = Search.Common.Interfaces.PartRequest.Consts.PartRequestWorkflowRcsTreeName(PartRequestMode.SyncWithWorkflow);
            // When the cast or GetData gives null, the lifted comparison null >= 0 is false, so
            // nothing is reloaded. Data containing the tree name at position 0 or later triggers
            // the reload.
            if (endpoint?.GetData()?.IndexOf(partRequestWorkflowRcsTreeName) >= 0)
            {
                dispatcher.Invoke(() =>
                {
                    panel?.ViewModel?.ReloadPartRequestCommands();

                }, DispatcherPriority.Send);
            }
        }

        /// <summary>
        /// Codes 10 and 53 refresh the library file in the notification, code 43 refreshes only for
        /// released CmpLib documents, codes 19 and 3 report a change of active document type, and
        /// code 15 updates unmanaged libraries. Other codes are ignored.
        /// </summary>
        private void DocumentNotification(IDocumentNotification documentNotification)
        {
            if (this.panelView == null)
            {
                return;
            }
            switch (documentNotification.GetCode())
            {
                case 10: // DOCUMENT_View_Loaded
                    // A missing document or an empty file name gives a null action, which
                    // InvokeIfAssigned skips.
                    InvokeIfAssigned(RefreshLocalLibraryContent(documentNotification.GetServerDocument()?.GetFileName()));
                    break;
                case 53: //Document_DataModified
                    InvokeIfAssigned(RefreshLocalLibraryContent(documentNotification.GetServerDocument()?.GetFileName()));
                    break;
                case 19: // Document_View_Closed
                    dispatcher.Invoke(DocumentActivatingOrClosed, DispatcherPriority.Send);
                    break;
                case 3: // Document_View_Activating
                    dispatcher.Invoke(DocumentActivatingOrClosed, DispatcherPriority.Send);
                    break;
                case 43: // Document_Released
                    InvokeIfAssigned(DocumentReleased(documentNotification.GetServerDocument()?.GetKind()));
                    break;
                case 15: //Document_Project_Activating
                    dispatcher.Invoke(DocumentProjectActivating, DispatcherPriority.Send);
                    break;
            }
        }

        /// <summary>
        /// A null action means the notification needs no work, so nothing is dispatched.
        /// </summary>
        private void InvokeIfAssigned(Action action)
        {
            if (action != null)
            {
                dispatcher.Invoke(action, DispatcherPriority.Send);
            }
        }

        /// <summary>
        /// Requires a created panel view. Code 1 updates the vault connection, code 2 refreshes
        /// content, and code 8 reports the updated folder to the panel.
        /// </summary>
        private void EdmNotification(IEDM_Notification edmNotification)
        {
            if (this.panelView == null || !this.panelView.PanelCreated)
            {
                return;
            }
            switch (edmNotification.GetCode())
            {
                case 1: dispatcher.Invoke(OnVaultsChanged, DispatcherPriority.Send); break; // EDM_ActiveVaultServerChanged
                case 2: dispatcher.Invoke(this.panel.RefreshContent, DispatcherPriority.Send); break; // EDM_File_Added_From_Server
                // The folder GUID is read on the notifying thread, before the dispatch, so the UI
                // lambda captures only a string.
                case 8: string folderGuid = edmNotification.GetDItemGUID(); dispatcher.Invoke(() => { this.panel.OnServerFolderUpdated(folderGuid); }, DispatcherPriority.Send); break; // EDM_Folder_Updated
            }
        }

        /// <summary>
        /// Has no panel-view guard. It runs on the notifying thread, and the null-conditionals make
        /// it a no-op before the view model exists.
        /// </summary>
        private void EdmNotificationItemDeleted(IEDM_Notification notification)
        {
            panel?.ViewModel?.ProcessEdmNotification(notification);
        }

        /// <summary>
        /// Checks only that the panel view exists, not that it was created, before dispatching
        /// library refreshes and server connect or disconnect handling.
        /// </summary>
        private void SystemNotification(ISystemNotification systemNotification)
        {
            if (this.panelView == null)
            {
                return;
            }
            switch (systemNotification.GetCode())
            {
                case 0: dispatcher.Invoke(this.panel.UpdateUnmanagedLibraries, DispatcherPriority.Send); break; // System_LibraryContentUpdated
                case 37: dispatcher.Invoke(this.panel.RefreshContent, DispatcherPriority.Send); break; // System_InstalledLibrariesListChanged
                case 24: dispatcher.Invoke(OnDxpServerConnected, DispatcherPriority.Send); break; // System_DXPServer_Connected
                case 25: dispatcher.Invoke(OnDxpServerDisconnected, DispatcherPriority.Send); break; // System_DXPOffServer_Disconnected
                case 35: dispatcher.Invoke(this.panel.RefreshContent, DispatcherPriority.Send); break; // System_Refresh_LPM_Content
                case 26: dispatcher.Invoke(OnKnownServersChanged, DispatcherPriority.Send); break; // System_Known_Servers_Changed
            }
        }

        /// <summary>
        /// Needs both an existing and a created panel view; the dropped object is read inside the
        /// UI lambda.
        /// </summary>
        private void DragDropNotification(IDragDropNotification dragDropNotification)
        {
            if (this.panelView == null)
            {
                return;
            }
            if (!this.panelView.PanelCreated)
            {
                return;
            }
            dispatcher.Invoke(() => { OnDragDropNotification(dragDropNotification.GetDragDropObject()); }, DispatcherPriority.Send);
        }

        /// <summary>
        /// The changed file names are read inside the UI lambda as one string and checked there
        /// against the VCS working folder.
        /// </summary>
        private void VCSNotification(IVCSNotification vcsNotification)
        {
            if (this.panelView == null || !this.panelView.PanelCreated)
            {
                return;
            }

            dispatcher.Invoke(() => { OnVCSNotification(vcsNotification.GetFileNames()); }, DispatcherPriority.Send);
        }

        private void DocumentActivatingOrClosed() => panel.ActiveDocumentTypeChanged();

        /// <summary>
        /// Returns work only for documents whose kind is "CmpLib", in any letter case ("cmplib"
        /// also matches). The returned action is run by InvokeIfAssigned, and it only queues
        /// RefreshContent with BeginInvoke, so the refresh runs after the current dispatcher work.
        /// </summary>
        private Action DocumentReleased(string docKind)
        {
            if (!string.Equals(docKind, "CmpLib", StringComparison.InvariantCultureIgnoreCase))
            {
                return null;
            }

            return () =>
            {
                dispatcher.BeginInvoke(new Action(panel.RefreshContent));
            };
        }

        private void DocumentProjectActivating() => panel.UpdateUnmanagedLibraries();

        /// <summary>
        /// Builds the refresh for one library file, or null when there is no path. The action
        /// queues the asynchronous refresh and does not wait for it to finish.
        /// </summary>
        private Action RefreshLocalLibraryContent(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return null;
            }
            return () =>
            {
                dispatcher.BeginInvoke(new Action(async () => 
                {
                    await panel.RefreshLocalLibraryContent(filePath);
                }));
            };
        }

        /// <summary>
        /// Options are saved before content is unloaded.
        /// </summary>
        private void OnApplicationShutdownStarted()
        {
            panel.SaveOptions();
            panel.UnloadContent();
        }

        /// <summary>
        /// Handles only library-component drops, and places a component only when FileBasedSearch
        /// equals "true" in any letter case and a LibraryGuid parameter exists. With
        /// FileBasedSearch "TRUE" and a LibraryGuid, placement uses that GUID string; with "false",
        /// or with no LibraryGuid, the drop is ignored here.
        /// </summary>
        private void OnDragDropNotification(IDragDropObject dragDropObject)
        {
            IDragDropLibraryComponent component = dragDropObject as IDragDropLibraryComponent;
            if (component != null)
            {
                ParameterList symbolParameters = new ParameterList(component.GetSymbolParametersSafe());
                Parameter isFileBasedParameter = symbolParameters.FindParameter("FileBasedSearch");
                Parameter libraryGuidParameter = symbolParameters.FindParameter("LibraryGuid");
                // A missing FileBasedSearch parameter gives a null Value, which does not equal
                // "true", so no placement is made.
                if (String.Equals(isFileBasedParameter?.Value, "true", StringComparison.OrdinalIgnoreCase) && libraryGuidParameter != null)
                {
                    this.viewContainer.Resolve<IPlaceBehavior<LocalLibraryPlacementInfo>>().PlaceComponent(libraryGuidParameter.Value);
                }
            }
        }

        /// <summary>
        /// Refreshes all content when the changed file names include the VCS database-library
        /// working folder. It returns early when there are no names, no VCS manager or no working
        /// folder.
        /// </summary>
        private void OnVCSNotification(string fileNames)
        {
            if (string.IsNullOrEmpty(fileNames))
            {
                return;
            }

            IVcsManager vcsManager = VCS.GlobalVars.VcsManager;
            if (vcsManager == null)
            {
                return;
            }

            string workingFolder = vcsManager.GetState_SVNDbLibRepositoryWorkingFolder();
            if (string.IsNullOrEmpty(workingFolder))
            {
                return;
            }

            // Normalises the folder first, so "C:\Repo\..\Lib" becomes "C:\Lib". The
            // case-insensitive search then matches a name such as "c:\lib\parts.dblib".
            string fullPath = Path.GetFullPath(workingFolder);
            if (fileNames.IndexOf(fullPath, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                dispatcher.BeginInvoke(new Action(async () =>
                {
                    await panel.RefreshAllContent();
                }));
            }
        }

        /// <summary>
        /// Skips the work only when the panel has started and is already online. After a disconnect
        /// the startup flag is false, so the whole reconnect sequence runs again.
        /// </summary>
        private void OnDxpServerConnected()
        {
            if(isStartupCompleted && panel.ViewModel.IsOnline)
                return;
            panel.UpdateServerConnection();
            panel.UpdateLibraries(true);
            panel.StartPreloadCategories();
            panel.UpdateAspectsAvailability();
        }

        /// <summary>
        /// Clearing the startup flag lets the next panel show or startup notification run
        /// StartPanel again, and keeps OnDxpServerConnected from skipping its work.
        /// </summary>
        private void OnDxpServerDisconnected()
        {
            this.isStartupCompleted = false;
            panel.UpdateServerConnection();
            panel.UpdateLibraries(false);
            panel.UpdateAspectsAvailability();
        }
        /// <summary>
        /// Vault and known-server changes both refresh the connection state before reloading
        /// libraries.
        /// </summary>
        private void OnVaultsChanged()
        {
            panel.UpdateServerConnection();
            this.panel.UpdateLibraries(true);
        }

        private void OnKnownServersChanged()
        {
            panel.UpdateServerConnection();
            this.panel.UpdateLibraries(true);
        }

        /// <summary>
        /// The flag is set before Initialize, so a nested or repeated call during initialisation
        /// returns at once. Options are loaded after Initialize.
        /// </summary>
        private void StartPanel()
        {
            if (isStartupCompleted)
            {
                return;
            }
            isStartupCompleted = true;
            panel.Initialize();
            panel.LoadOptions();
        }

        /// <summary>
        /// The dialog and selection members below delegate to ComponentSearchDialogHelper and do
        /// not use the panel.
        /// </summary>
        public ManagedComponentSearchDialogResult ShowManagedComponentSearchDialog()
        {
            return ComponentSearchDialogHelper.Show();
        }

        public ManagedComponentSearchDialogResult ShowManagedComponentReplaceDialog(RT_ComponentSearch.ManagedComponentIdentifier component)
        {
            return ComponentSearchDialogHelper.Replace(component);
        }
        public IManagedComponentSearchDialogMultiSelectResult ShowManagedComponentReplaceMultiSelectDialog(RT_ComponentSearch.ManagedComponentIdentifier component, string argOverridableDialogName)
        {
            return ComponentSearchDialogHelper.ReplaceMultiSelect(component, argOverridableDialogName);
        }

        public ComponentSearchDialogResult ShowLibraryComponentReplaceDialog(RT_ComponentSearch.LibraryComponentIdentifier component)
        {
            return ComponentSearchDialogHelper.Replace(component);
        }

        public bool TrySelectModel(string argModelType, out ModelIdentifier argDestComponent)
        {
            return ComponentSearchDialogHelper.TrySelectModel(argModelType, out argDestComponent);
        }

        public bool TrySelectSimModel(string argDefaultLibraryName, out TModelInfo argDestModel)
        {
            return ComponentSearchDialogHelper.TrySelectSimModel(argDefaultLibraryName, out argDestModel);
        }

        /// <summary>
        /// Refreshes the generic components cache through the shared view container.
        /// </summary>
        public void UpdateGenericComponentsCache()
        {
            GenericComponentsExternalInteraction.UpdateGenericsCache(this.viewContainer);
        }

        public bool TrySelectComponentToReplace(ManagedComponentIdentifier argSourceComponent, out TComponentSearchResult argDestComponent)
        {
            return ComponentSearchDialogHelper.TryReplace(argSourceComponent, out argDestComponent);
        }

        public bool TrySelectLibraryComponentToReplace(LibraryComponentIdentifier argSourceComponent, out TComponentSearchResult argDestComponent)
        {
            return ComponentSearchDialogHelper.TryReplace(argSourceComponent, out argDestComponent);
        }

        /// <summary>
        /// Returned as a COM BSTR. The result is null when the panel, the view model or the
        /// category context is missing, but CategoryViewModel is read without a null check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetActiveCategoryGUID()
        {
            return this.panel?.ViewModel?.CurrentCategoryContext?.CategoryViewModel.Guid;
        }

        /// <summary>
        /// Starts a full refresh and returns without waiting for it.
        /// </summary>
        public void RefreshAll()
        {
            panel?.RefreshAllContent();
        }

        public ManagedComponentSearchDialogResult ShowGenericComponentReplaceDialog(TGenericComponentSearchInfo searchInfo)
        {
            return ComponentSearchDialogHelper.ReplaceGenericComponent(searchInfo);
        }

        public bool TrySelectSimModelToReplace(out TComponentSearchResult argDestComponent)
        {
            return ComponentSearchDialogHelper.TryReplaceSimulationModel(out argDestComponent);
        }

        /// <summary>
        /// The caller gets control back at the first await. The category is selected only after
        /// WaitForInit ends, on whatever context the method was called from.
        /// </summary>
        public async void TrySetLibrarySelectedByName(string argLibraryName)
        {
            await WaitForInit();
            // The selection is attempted even when WaitForInit stopped after its time limit; the
            // null-conditionals cover a panel that never got a view model.
            panel?.ViewModel?.SearchSourcesViewModel?.CategoriesPanel.SelectUnmanagedCategoryByNameOrFirst(argLibraryName);
        }

        /// <summary>
        /// Polls on a thread-pool thread about every millisecond until a category context exists
        /// and is no longer loading, or until 60 seconds pass. Reaching the time limit ends the
        /// wait normally, without an error.
        /// </summary>
        private async Task WaitForInit()
        {
            await Task.Run(() =>
            {
                DateTime dateTime = DateTime.Now;
                while(this.panel?.ViewModel?.CurrentCategoryContext == null || this.panel.ViewModel.CurrentCategoryContext.SearchContextViewModel.IsLoading)
                {
                    Thread.Sleep(1);

                    // if more than 60 seconds passed, we consider that we couldn't get the initiated state
                    if ((DateTime.Now - dateTime).TotalSeconds > 60)
                    {
                        break;
                    }
                }
            });
        }

        public bool TrySelectGenericComponentToReplace(TGenericComponentSearchInfo argSearchInfo, out TComponentSearchResult argDestComponent)
        {
            return ComponentSearchDialogHelper.TryReplace(argSearchInfo, out argDestComponent);
        }

        public bool TrySelectConnector(ManagedComponentIdentifier argSourceComponent, out TComponentSearchResult argDestComponent)
        {
            return ComponentSearchDialogHelper.SelectConnector(argSourceComponent, out argDestComponent);
        }

        public IComponentSearchOptions GetOptions()
        {
            return options;
        }

        /// <summary>
        /// Returns false when no caching client exists for the vault. When a client exists but
        /// gives an empty server name, the out value is that empty name and the result is still
        /// false.
        /// </summary>
        public bool GetVaultInfo(string argVaultGUID, out string argVaultHRID)
        {
            if (!cachingClientFactory.TryGetClient(argVaultGUID, out IVaultCachingClientUlb vaultCachingClient))
            {
                argVaultHRID = null;
                return false;
            }
            argVaultHRID = vaultCachingClient.GetServerName();
            return !string.IsNullOrEmpty(argVaultHRID);
        }

        /// <summary>
        /// This and the lookups that follow return null when no caching client exists for the vault
        /// GUID; otherwise they pass the request to that client.
        /// </summary>
        public IULB_ItemRevision GetItemRevision(string argVaultGUID, string argItemRevisionGUID)
        {
            if (!cachingClientFactory.TryGetClient(argVaultGUID, out IVaultCachingClientUlb vaultCachingClient))
            {
                return null;
            }
            return vaultCachingClient.GetItemRevisionUlb(argItemRevisionGUID);
        }

        public IInterfaces GetItemRevisionLinkList(string argVaultGUID, string argParentItemRevisionGUID)
        {
            if (!cachingClientFactory.TryGetClient(argVaultGUID, out IVaultCachingClientUlb vaultCachingClient))
            {
                return null;
            }
            // The links are enumerated once here and copied, in order, into a new ADInterfaces
            // collection that is returned through the IInterfaces type.
            IEnumerable <IULB_ItemRevisionLink> result = vaultCachingClient.GetItemRevisionLinksUlb(argParentItemRevisionGUID);
            ADInterfaces ader = new ADInterfaces();
            foreach (var item in result)
            {
                ader.Add(item);
            }

            return ader;
        }

        public IULB_Folder GetConfigureVisibilityParametersFolder(string argVaultGUID, string argFolderGUID)
        {
            if (!cachingClientFactory.TryGetClient(argVaultGUID, out IVaultCachingClientUlb vaultCachingClient))
            {
                return null;
            }
            return vaultCachingClient.GetFolderUlb(argFolderGUID);
        }

        public IULB_LifeCycleState GetLifeCycleState(string argVaultGUID, string argLifeCycleStateGUID)
        {
            if (!cachingClientFactory.TryGetClient(argVaultGUID, out IVaultCachingClientUlb vaultCachingClient))
            {
                return null;
            }
            return vaultCachingClient.GetLifeCycleStateUlb(argLifeCycleStateGUID);
        }

        /// <summary>
        /// Both GUID arguments arrive from COM as BSTRs; an unknown vault gives null.
        /// </summary>
        public string GetRevisionFolderPath([In, MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [In, MarshalAs(UnmanagedType.BStr)] string argItemRevisionGUID)
        {
            if (!cachingClientFactory.TryGetClient(argVaultGUID, out IVaultCachingClientUlb vaultCachingClient))
            {
                return null;
            }
            return vaultCachingClient.GetRevisionFolderPath(argItemRevisionGUID);
        }
    }
}
