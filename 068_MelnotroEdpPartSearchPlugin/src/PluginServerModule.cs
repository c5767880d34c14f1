/*
 * Hosts the manufacturer part search panel as a server module of the host client. The constructor
 * initializes the shared services, then builds the view model, the panel and its server view.
 * Registered commands carry parameter strings to the panel or to the manufacturer links dialog.
 * The first notification received installs filtered handlers, which marshal work onto the
 * construction thread's dispatcher. StartPanel does its work once, triggered either by the panel
 * window being created (with an initial search) or by the startup-complete handler (without one).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DXP;
using RT_PartSearch;
using RT_ClientServerInterface;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Interfaces.Models;
using Melnotro.Edp.PartSearch.Views;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.PartSearch.Plugin.EdpInteraction;
using Melnotro.Edp.PartSearch.Views.PartSearch.ViewModels;
using DevExpress.Mvvm;
using IServiceProvider = Melnotro.Edp.PartSearch.Engine.Interfaces.IServiceProvider;
using ServiceFactory = Melnotro.Edp.PartSearch.Engine.Interfaces.ServiceFactory;
using Messenger = Melnotro.Edp.PartSearch.Views.Common.Messenger;

namespace Melnotro.Edp.PartSearch.Plugin
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    internal sealed class PluginServerModule : ServerModule, IPartSearchServer
    {
        public const string ViewName = "Melnotro.Edp.PartSearch.Plugin";

        private const string PanelName = "Manufacturer Part Search";
        /// <summary>
        /// Used as the code filter for the "melnotro.dxp.guimanager" typed notification handler.
        /// </summary>
        private const int GuiManagerNotificationTreeRefreshed = 0;

        private readonly PanelControl panel;
        /// <summary>
        /// Captured on the constructing thread; handlers call Invoke with Send priority, which
        /// blocks until the view model work has run on this thread.
        /// </summary>
        private readonly Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
        /// <summary>
        /// Set once by StartPanel and never reset in this class; it gates shutdown unloading and
        /// the system and portal handlers.
        /// </summary>
        private bool isStartupCompleted;
        /// <summary>
        /// Null until CreateServerView runs; most notification handlers return early while it is
        /// null or its window is not created.
        /// </summary>
        private ServerPanelViewExt panelView;
        /// <summary>
        /// Stays null until the first notification, so ReceiveNotification registers handlers only
        /// once.
        /// </summary>
        private NotificationHandlers handlers;
		
		internal PartSearchViewModel ViewModel { get; }

		/// <summary>
		/// Services are initialized first, so ServiceFactory and PartSearchEntry are set before the
		/// view model and panel are built.
		/// </summary>
		public PluginServerModule(IClient client, string moduleName) : base(moduleName)
        {
            InitializeServices(client);

            ViewModel = new PartSearchViewModel {CanSelectSupplyItem = true};

            panel = new PanelControl(ViewModel);

            // CreateServerView also stores the view in panelView and subscribes to its panel state
            // changes.
            var serverView = CreateServerView(ViewName);
            panel.SetServerView(serverView);
            if (serverView != null)
            {
                AddServerView(serverView);
                client.AddServerView(serverView);
            }
        }

        /// <summary>
        /// Registers one handler under two names; for example "SearchPart" and "SearchPart_URL"
        /// both run ExecutePartSearchCommand.
        /// </summary>
        private static void RegisterCommand(CommandLauncher commandLauncher, string name, CommandProc command)
        {
            commandLauncher.RegisterCommand(name, command, null);
            commandLauncher.RegisterCommand(name + "_URL", command, null);
        }

        private void InitializeServices(IClient client)
        {
            client.StartServer("Melnotro.Edp.SupplyChain");
            
            ServiceFactory.Init(new ServiceProvider());
            PartSearchEntry.Init(new PartSearchManager(this));
            PartSearchViewInitialization.Init();
        }

        protected override void InitializeCommands()
        {
            // The cast throws InvalidCastException if the base CommandLauncher is not a
            // CommandLauncher instance.
            var commandLauncher = (CommandLauncher)CommandLauncher;
            
            // Registered under a single name, with no "_URL" variant.
            commandLauncher.RegisterCommand("EditManufacturerLinksDB", ExecuteEditManufacturerLinksDBCommand, null);
            RegisterCommand(commandLauncher, "SearchPart", ExecutePartSearchCommand);
            RegisterCommand(commandLauncher, "CompareParts", ExecutePartsCompareCommand);
        }

        private void ExecutePartSearchCommand(IServerDocumentView view, StringBuilder parameters)
        {
            // The whole parameter string becomes the search keyword, with filters reset.
            panel?.Search(parameters.ToString(), true);
        }
        
        private void ExecutePartsCompareCommand(IServerDocumentView view, StringBuilder parameters)
        {
            panel?.Compare(parameters.ToString());
        }

        /// <summary>
        /// The StringBuilder is both input and output: numbered supplier pairs are read from it,
        /// and its contents are then replaced with the dialog result and the edited pairs.
        /// </summary>
        private void ExecuteEditManufacturerLinksDBCommand(IServerDocumentView view, StringBuilder argParameters)
        {
            var parameters = argParameters.ToString();
            var links = new List<PartChoiceModel>();

            string supplierStr = string.Empty;
            string supplierNumberStr = string.Empty;
            int index = 1;
            // Pairs are read from index 1 until either key is missing. For example, with "Supplier
            // 1", "Supplier Part Number 1" and "Supplier 2" but no "Supplier Part Number 2", one
            // link is read.
            while (DXP.Utils.GetParamterValue(parameters, $"Supplier {index}", ref supplierStr) &&
                   DXP.Utils.GetParamterValue(parameters, $"Supplier Part Number {index}", ref supplierNumberStr))
            {
                links.Add(new PartChoiceModel()
                {
                    Manufacturer = supplierStr,
                    PartNumber = supplierNumberStr,
                });
                ++index;
            }
            
            var result = PartSearchEntry.Instance.ShowEditManufacturerLinksDialog(new ReadOnlyCollection<PartChoiceModel>(links), null);

            var outParameters = string.Empty;
            // Always written, as "True" or "False".
            DXP.Utils.SetParamterValue(ref outParameters, "DialogResult", result.IsSuccess.ToString());
            // Output numbering restarts at 1 whatever the input count, and pairs are written only
            // on success.
            index = 1;
            if (result.IsSuccess)
            {
                foreach (var part in result.ManufacturerLinks)
                {
                    DXP.Utils.SetParamterValue(ref outParameters, $"Supplier {index}", part.Manufacturer);
                    DXP.Utils.SetParamterValue(ref outParameters, $"Supplier Part Number {index}", part.PartNumber);
                    ++index;
                }    
            }

            // Clearing first makes the caller see only the output parameters.
            argParameters.Clear();
            argParameters.Append(outParameters);
        }

        /// <summary>
        /// Returns null for every kind and file name.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        /// <summary>
        /// Each call replaces panelView and subscribes the new view; a view created earlier keeps
        /// its subscription.
        /// </summary>
        public override IServerView CreateServerView(string argName)
        {
            panelView = new ServerPanelViewExt(panel, argName, PanelName);

            panelView.PanelStateChanged += PanelViewStateChanged;

            return panelView;
        }

        /// <summary>
        /// Only a true state, raised when the parent window is created, starts the panel, and it
        /// also runs the initial search; a false state does nothing.
        /// </summary>
        private void PanelViewStateChanged(object sender, PanelStateEventArgs e)
        {
            if (e.State)
            {
                StartPanel(performInitialSearch: true);
            }
        }
        
        /// <summary>
        /// Because handlers becomes non-null here, later calls return at once, and the notification
        /// that triggers registration is not passed to any handler.
        /// </summary>
        public override void ReceiveNotification(INotification argNotification)
        {
            if (handlers != null)
                return;

            GlobalVars.Client.DisableServerNotificationHandler(this);
            handlers = new NotificationHandlers(this);
            handlers.UnregisterHandlers();
            // Each handler filters on the notification interface and a code; the three system
            // codes share SystemNotification, and the two portal codes share PortalNotification.
            handlers.RegisterHandler(new FilteredNotificationHandler<IViewNotification>(ApplicationShutdownStartedNotification).WithCode(7));
            handlers.RegisterHandler(new FilteredNotificationHandler<IViewNotification>(ApplicationStartupCompleteNotification).WithCode(6));
            handlers.RegisterHandler(new FilteredNotificationHandler<ITypedNotification>(GuiManagerNotification).WithType("melnotro.dxp.guimanager").WithCode(GuiManagerNotificationTreeRefreshed));
            handlers.RegisterHandler(new FilteredNotificationHandler<IEDM_Notification>(EdmNotification).WithCode(1));
            handlers.RegisterHandler(new FilteredNotificationHandler<ISystemNotification>(SystemNotification).WithCode(36));
            handlers.RegisterHandler(new FilteredNotificationHandler<ISystemNotification>(SystemNotification).WithCode(24));
            handlers.RegisterHandler(new FilteredNotificationHandler<ISystemNotification>(SystemNotification).WithCode(25));
            handlers.RegisterHandler(new FilteredNotificationHandler<IPortalNotification>(PortalNotification).WithCode(0));
            handlers.RegisterHandler(new FilteredNotificationHandler<IPortalNotification>(PortalNotification).WithCode(1));
            handlers.RegisterHandler(new FilteredNotificationHandler<IDocumentNotification>(DocumentNotification).WithCode(11));
        }

        /// <summary>
        /// Content is unloaded only if StartPanel has run.
        /// </summary>
        private void ApplicationShutdownStartedNotification(IViewNotification argNotification)
        {
            if (panelView == null)
                return;
            if (isStartupCompleted)
                dispatcher.Invoke(() => panel.UnloadContent(), DispatcherPriority.Send);
        }

        /// <summary>
        /// If the panel window opened earlier, StartPanel has already run, and this call returns
        /// without a search.
        /// </summary>
        private void ApplicationStartupCompleteNotification(IViewNotification argNotification)
        {
            if (panelView == null || !panelView.PanelCreated)
                return;

            dispatcher.Invoke(() =>
            {
                StartPanel(performInitialSearch: false);
            }, DispatcherPriority.Send);
        }
        
        private void GuiManagerNotification(ITypedNotification guiNotification)
        {
            if (panelView == null || !panelView.PanelCreated)
                return;

            var plainNotification = guiNotification.GetNotificationData() as IGUIManagerNotification;

            // IndexOf returns -1 when the tree name is absent; if the data or the notification is
            // null, the lifted comparison is false and nothing is refreshed.
            if (plainNotification?.GetData()?.IndexOf(Melnotro.Edp.Search.Common.Interfaces.PartRequest.Consts.PartRequestWorkflowRcsTreeName(PartRequestMode.AcquisitionRequest)) >= 0)
                dispatcher.Invoke(() =>
                {
                    ViewModel?.RefreshPartRequestActions();
                }, DispatcherPriority.Send);
        }
        
        private void EdmNotification(IEDM_Notification argNotification)
        {
            if (panelView == null || !panelView.PanelCreated)
                return;

            dispatcher.Invoke(OnVaultsUpdated, DispatcherPriority.Send);
        }

        private void SystemNotification(ISystemNotification systemNotification)
        {
            if (panelView == null || !panelView.PanelCreated)
                return;

            // Requires both a created panel window and a completed start.
            if (!isStartupCompleted || systemNotification == null)
                return;

            switch (systemNotification.GetCode())
            {
                case 24:
                    // Codes 24 and 25 are handled identically; in each case OnPortalStatusChanged
                    // runs on the notifying thread rather than through the dispatcher.
                    dispatcher.Invoke(OnVaultsUpdated, DispatcherPriority.Send);
                    OnPortalStatusChanged();
                    break;

                case 25:
                    dispatcher.Invoke(OnVaultsUpdated, DispatcherPriority.Send);
                    OnPortalStatusChanged();
                    break;

                case 36:
                    // Code 36 reruns the current search through OnPreferencesChanged.
                    dispatcher.Invoke(OnPreferencesChanged, DispatcherPriority.Send);
                    OnPortalStatusChanged();
                    break;
            }
        }
        
        private void PortalNotification(IPortalNotification portalNotification)
        {
            // Unlike the other view handlers, this one does not check whether the panel window
            // exists.
            if (!isStartupCompleted || portalNotification == null)
                return;

            switch (portalNotification.GetCode())
            {
                case 0:
                    dispatcher.Invoke(OnPortalStatusChanged, DispatcherPriority.Send);
                    break;

                case 1:
                    dispatcher.Invoke(OnPortalStatusChanged, DispatcherPriority.Send);
                    break;
            }
        }
        
        private void DocumentNotification(IDocumentNotification documentNotification)
        {
            // No startup or panel check applies; the modified document is broadcast through the
            // default messenger.
            if (documentNotification == null)
                return;

            if (documentNotification.GetCode() == 11)
                Messenger.DefaultMessenger.Send(new DocumentModifiedChangedMessage(documentNotification.GetServerDocument()));
        }

        /// <summary>
        /// Shared by the panel-created and startup-complete paths; setting the flag before doing
        /// the work makes any second call return immediately.
        /// </summary>
        internal void StartPanel(bool performInitialSearch)
        {
            if (isStartupCompleted)
                return;

            isStartupCompleted = true;
            
            SupplyChainEntry.EnsureVaultsInitialized();
            // VaultsUpdated events call the view model directly, not through the dispatcher.
            SupplyChainEntry.VaultsUpdated += OnVaultsUpdated;
            OnPortalStatusChanged();

            if (performInitialSearch)
                ViewModel.Search(string.Empty, false);
        }

        private void OnVaultsUpdated()
        {
            ViewModel.OnVaultsUpdated();
        }
        
        private void OnPortalStatusChanged()
        {
            ViewModel.OnPortalStatusChanged();
        }

        public void Search(string keyword, bool resetFilters)
        {
            panel.Search(keyword, resetFilters);
        }
        
        /// <summary>
        /// Assumes SearchCommand is an AsyncCommand&lt;object&gt;; otherwise the cast throws.
        /// </summary>
        private void OnPreferencesChanged()
        {
            ((Melnotro.Controls.Wpf.AsyncCommand<object>)ViewModel.SearchCommand).Execute(null);
        }

        public IPartSearchManager GetPartSearchManager()
        {
            // The "as" cast yields null if the instance does not implement IPartSearchManager.
            return PartSearchEntry.Instance as IPartSearchManager;
        }

        public IEnumerable<ManufacturerPart> GetSelectedManufacturerParts()
        {
            // Select is deferred, so the result reflects the selection at the time it is
            // enumerated.
            return ViewModel.SelectedParts.Select(item => item.Data);
        }
    }
}
