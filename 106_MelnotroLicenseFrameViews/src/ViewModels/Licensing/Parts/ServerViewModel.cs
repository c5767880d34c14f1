using Melnotro.Controls.Wpf;
using Melnotro.License.FrameViews.Helpers;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.Models.Licenses;
using Melnotro.License.FrameViews.Models.LicenseUpdateNotificationListener;
using Melnotro.License.FrameViews.Models.Servers;
using Melnotro.License.FrameViews.Repositories;
using Infrastructure.Messaging.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Windows.Input;
using Wpf.Messages;
using DXP;
using ADAPIWrapper;
using Melnotro.License.FrameViews.Notifications;
using Melnotro.License.FrameViews.Properties;
using RT_ClientServerInterface;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    /// <summary>
    /// View model for the private-server panel. It shows the server's name, user profile and the
    /// organization's subscription level, toggles the connection, and offers a menu of server
    /// options. The menu in ServerOptionViewModels is built once in the constructor from the
    /// repository's known servers, so later changes to that list are not reflected. The main
    /// command is turned off: it is null with an empty name, and IsMainCommandVisible is false.
    /// UpdateData only renotifies the subscription level, while the other values are read live from
    /// the server object or the repository.
    /// </summary>
    internal class ServerViewModel : ContentPartViewModel
    {
        private readonly IRepository repository;
        private readonly PrivateServer server;
        private ICommand toggleConnectServerCommand;

        /// <summary>
        /// Holds plain objects so that a bare object can act as a separator next to the option view
        /// models.
        /// </summary>
        public ObservableCollectionEx<Object> ServerOptionViewModels { get; } = new ObservableCollectionEx<Object>();

        public ServerViewModel(PrivateServer server, IRepository repository, IMessenger messenger)
            : base(messenger)
        {
            this.repository = repository;
            this.server = server;
            // MainCommand is a get-only auto-property, so the constructor is the only place it can
            // be set.
            MainCommand = null;
            
            MainCommandName = string.Empty;

            // create server options view models
            var knownServers = repository.GetKnownServers();

            // known servers
            if (knownServers.Any())
            {
                // Each lambda captures its own known server, so reconnect and its can-execute
                // check target that server's name; the name is also formatted into the tooltip.
                ServerOptionViewModels.AddRange(knownServers.Select(m =>
                   new PrivateServerOptionViewModel(m.ServerName,
                       () => repository.ReconnectToKnownServer(m.ServerName),
                       () => repository.CanReconnectToKnownServer(m.ServerName),
                       string.Format(Resources.LicensesView_Server_KnownServerTooltip, m.ServerName), true)));                                                        
                
                // separator
                ServerOptionViewModels.Add(new object()); 
            }
                        
            // connect and remove options
            ServerOptionViewModels.Add(
                new PrivateServerOptionViewModel(Resources.SignInView_SetupNewPrivateServer,
                    ConnectToPrivateServer,
                    CanConnectToPrivateServer,
                    Resources.LicensesView_Server_SetupNewPrivateServerTooltip, false));

            ServerOptionViewModels.Add(
                new PrivateServerOptionViewModel(Resources.LicensesView_Server_RemovePrivateServer,
                    RemovePrivateServer,
                    CanRemovePrivateServer,
                    Resources.LicensesView_Server_RemovePrivateServerTooltip, false));
        }
        
        public override void Initialize(object options = null)
        {
            base.Initialize(options);
            // Any other options value leaves ParentViewModel unchanged.
            if (options is IContentViewModel parentViewModel)
            {
                ParentViewModel = parentViewModel;
            }
        }

        public override string Title => Resources.LicensesView_PrivateServer;

        public override IContentViewModel ParentViewModel { get; protected set; }

        public override ICommand MainCommand { get; }

        public override string MainCommandName { get; }

        public override bool IsMainCommandVisible => false;

        public string Name => server.Name;

        public string UserProfile => server.UserProfile;

        /// <summary>
        /// A null subscription level from the repository is shown as the not-available text.
        /// </summary>
        public string SubscriptionLevel => repository.OrgSubscriptionLevel ?? Resources.Shared_NotAvailableValue;

        public bool IsConnected => server.IsConnected;

        public ICommand ToggleConnectServerCommand => toggleConnectServerCommand ?? (toggleConnectServerCommand = new SimpleCommand(ToggleConnectServer, CanToggleConnectServer));

        public bool CanDisconnectFromServer => repository.CanDisconnectFromServer();

        private bool CanToggleConnectServer()
        {
            // The can-execute check follows the current connection state: connected asks whether
            // disconnect is possible, disconnected asks whether reconnect is possible.
            return IsConnected ? repository.CanDisconnectFromServer() : repository.CanReconnectToPrivateServer();
        }

        private void ToggleConnectServer()
        {
            if (IsConnected)
            {
                // Disconnect passes this server, while reconnect takes no argument.
                repository.DisconnectFromServer(server);
            }
            else
            {                
                repository.ReconnectToPrivateServer();
            }
        }

        private bool CanConnectToPrivateServer()
        {
            return repository.CanConnectToPrivateServer();
        }

        private void ConnectToPrivateServer()
        {
           repository.ConnectToPrivateServer();
        }

        private bool CanRemovePrivateServer()
        {
            return repository.CanRemovePrivateServer();
        }

        private void RemovePrivateServer()
        {
            repository.RemovePrivateServer() ;
        }

        /// <summary>
        /// Nothing is preloaded, because every displayed value is read on demand.
        /// </summary>
        public override Task LoadData()
        {
            return Task.CompletedTask;
        }

        public override void UnloadData()
        {

        }

        public override Task UpdateData(long updateCode)
        {            
            // Only SubscriptionLevel is renotified, whatever the updateCode is.
            OnPropertyChanged(nameof(SubscriptionLevel));
            return Task.CompletedTask;
        }
    }
}
