/*
 * Presents one server or workspace connection to the view and turns its three commands into calls
 * on the shared IDxpHelper. It can be built from a known connection, which it keeps for cloud
 * logins, or from a bare id, name and type. Connecting picks the login route by ConnectionType,
 * while sign-in and sign-up open the host's dialog or portal page.
 */
using Melnotro.Controls.Wpf;
using System;
using System.Linq;
using System.Windows.Input;

namespace ProjectHistory.Connection
{
    public class WorkspaceConnectionViewModel : NotifyPropertyChangedBase
    {
        private readonly IWorkspaceConnectionInfo existingConnection;
        /// <summary>
        /// Returns null when no available connection has this vault GUID.
        /// </summary>
        public static WorkspaceConnectionViewModel ForServerIfAvailable(string vaultGuid)
        {
            IWorkspaceConnectionInfo? connection;
            return DxpHelper.Instance.TryGetServerConnectionInfo(vaultGuid, out connection) ? new WorkspaceConnectionViewModel(connection) : null;
        }

        /// <summary>
        /// Chains to the id, name and type constructor first, so the commands exist before the
        /// hosting URL and the connection are stored.
        /// </summary>
        public WorkspaceConnectionViewModel(IWorkspaceConnectionInfo existingConnection)
            : this(existingConnection.Id, existingConnection.Name, existingConnection.Type)
        {
            HostingUrl = existingConnection.HostingUrl;
            this.existingConnection = existingConnection;
        }
        /// <summary>
        /// This field initializer runs before either constructor body.
        /// </summary>
        private readonly IDxpHelper dxpHelper = DxpHelper.Instance;
        private string name;
        private WorkspaceConnectionType workspaceType;

        /// <summary>
        /// Built this way, existingConnection and HostingUrl stay null, so a cloud connect looks
        /// the workspace up by Id.
        /// </summary>
        public WorkspaceConnectionViewModel(string id, string name, WorkspaceConnectionType connectionType)
        {
            Id = id;
            Name = name;
            ConnectionType = connectionType;
            ConnectToWorkspaceCommand = new SimpleCommand(OnConnectToWorkspace);
            SignInCommand = new SimpleCommand(OnSignIn);
            SignUpCommand = new SimpleCommand(OnSignUp);
        }

        public ICommand ConnectToWorkspaceCommand { get; }

        public ICommand SignInCommand { get; }

        public ICommand SignUpCommand { get; }

        public string Id { get; }
        public string HostingUrl { get; }

        public string Name
        {
            get => this.name;
            set => Set(ref this.name, value);
        }

        public WorkspaceConnectionType ConnectionType
        {
            get => workspaceType;
            set => Set(ref this.workspaceType, value);
        }

        private void OnConnectToWorkspace()
        {
            switch (ConnectionType)
            {
                case WorkspaceConnectionType.Cloud:
                    {
                        // A stored connection is used as it is; otherwise the id is matched
                        // case-insensitively against the current list, and no match falls back to
                        // the interactive login.
                        var targetWs = existingConnection ?? dxpHelper.GetAvailableConnections().FirstOrDefault(w => string.Equals(w.Id, Id, StringComparison.OrdinalIgnoreCase));
                        if (targetWs != null)
                        {
                            dxpHelper.LoginToWorkspace(targetWs);
                        }
                        else
                        {
                            dxpHelper.LoginWithUI();
                        }
                    }
                    break;
                case WorkspaceConnectionType.Afs:
                    // Passes the current Name, which may have changed through the setter since
                    // construction.
                    dxpHelper.LoginOnPremServer(Id, Name);
                    break;
                case WorkspaceConnectionType.Custom:
                    dxpHelper.LoginWithUI();
                    break;
            }
        }

        private void OnSignIn()
        {
            dxpHelper.ShowSignInDialog();
        }

        private void OnSignUp()
        {
            dxpHelper.ShowSignUpDialog();
        }
    }
}
