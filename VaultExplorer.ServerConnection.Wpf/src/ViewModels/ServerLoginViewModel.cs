/*
 * Exposes to WPF bindings the connection manager's signed-in flag and the provider's list of
 * servers, with commands that hand sign-in, sign-up and server connection to the manager. Both
 * properties are snapshots: they change only when Refresh assigns them again through their private
 * setters. The factory gives the manager and the view model one shared ServersProvider instance.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using VaultExplorer.ServerConnection.Datalayer.Abstractions;
using VaultExplorer.ServerConnection.Datalayer.Data;
using VaultExplorer.ServerConnection.Datalayer.Providers;
using VaultExplorer.ServerConnection.Datalayer.Services;

namespace VaultExplorer.ServerConnection.Wpf.ViewModels
{
    /// <summary>
    /// The sign-in panel the explorer shows while no server is connected: whether the user is
    /// signed in, the servers to connect to (cloud workspaces, then on-premises servers) and the
    /// actions of the connection manager. Refresh reads them again.
    /// </summary>
    public class ServerLoginViewModel : NotifyPropertyChangedBase
    {
        private readonly IServerConnectionManager connectionManager;
        private readonly IServersProvider serversProvider;
        private bool isLoggedIn;
        private List<ServerInfo> servers = new List<ServerInfo>();

        public ServerLoginViewModel(IServerConnectionManager connectionManager, IServersProvider serversProvider)
        {
            this.connectionManager = connectionManager;
            this.serversProvider = serversProvider;
            // The sign-in, sign-up and UI login commands call the manager's methods directly and
            // have no condition of their own. ConnectCommand can run only for a non-null server
            // whose Enabled is true, so Connect never receives null through the command.
            SignInCommand = new SimpleCommand(connectionManager.SignIn);
            SignUpCommand = new SimpleCommand(connectionManager.SignUp);
            LoginWithUiCommand = new SimpleCommand(connectionManager.LoginWithUi);
            ConnectCommand = new RelayCommand<ServerInfo>(Connect, server => server != null && server.Enabled);
        }

        public bool IsLoggedIn
        {
            get => isLoggedIn;
            private set => Set(ref isLoggedIn, value);
        }

        public List<ServerInfo> Servers
        {
            get => servers;
            private set => Set(ref servers, value);
        }

        public ICommand SignInCommand { get; }

        public ICommand SignUpCommand { get; }

        public ICommand LoginWithUiCommand { get; }

        public ICommand ConnectCommand { get; }

        public void Refresh()
        {
            IsLoggedIn = connectionManager.IsLoggedIn;
            Servers = serversProvider.GetAvailableServers();
        }

        private void Connect(ServerInfo server)
        {
            // A cloud server is joined by its workspace id alone. Every other type goes to
            // LoginOnPremServer with both id and name.
            if (server.Type == ServerType.Cloud)
            {
                connectionManager.LoginToWorkspace(server.Id);
            }
            else
            {
                connectionManager.LoginOnPremServer(server.Id, server.Name);
            }
        }
    }

    /// <summary>Makes the sign-in panel's view model over the host's servers.</summary>
    public static class ServerLoginViewModelFactory
    {
        public static ServerLoginViewModel Create()
        {
            // The manager and the view model read the same provider instance.
            var provider = new ServersProvider();
            return new ServerLoginViewModel(new ServerConnectionManager(provider), provider);
        }
    }
}
