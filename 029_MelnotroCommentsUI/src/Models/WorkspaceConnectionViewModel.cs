/*
 * View model for a workspace connection entry in a login list. It can be built from an existing
 * connection, keeping that object and its hosting URL, or from raw id, name and type, in which
 * case both stay null. ConnectToWorkspaceCommand chooses the login route by ConnectionType. Cloud
 * logs into the known workspace, looking it up by Id among the available connections if none was
 * given, and falls back to the login UI when no match is found. OnPrem logs into the server by Id
 * and Name. NotConnected opens the login UI, and any other type does nothing.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;
using Melnotro.Controls.Wpf;
using System;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.Comments.UI.Models
{
    public class WorkspaceConnectionViewModel : NotifyPropertyChangedBase
    {
        private readonly IWorkspaceConnectionInfo existingConnection;
        private readonly IUserConnectionsProvider connectionsProvider;
        private string name;
        private WorkspaceConnectionType workspaceType;

        /// <summary>
        /// Chains to the other constructor, which sets the provider, the fields and the command.
        /// Afterwards this one keeps the hosting URL and the original connection object.
        /// </summary>
        public WorkspaceConnectionViewModel(IWorkspaceConnectionInfo existingConnection,
            IUserConnectionsProvider connectionsProvider) : this(existingConnection.Id, existingConnection.Name,
                existingConnection.Type, connectionsProvider)
        {
            HostingUrl = existingConnection.HostingUrl;
            this.existingConnection = existingConnection;
        }

        public WorkspaceConnectionViewModel(string id, string name, WorkspaceConnectionType connectionType,
            IUserConnectionsProvider connectionsProvider)
        {
            this.connectionsProvider = connectionsProvider;
            Id = id;
            Name = name;
            ConnectionType = connectionType;

            ConnectToWorkspaceCommand = new SimpleCommand(OnConnectToWorkspace);
        }

        public ICommand ConnectToWorkspaceCommand { get; }

        public string Id { get; }

        public string HostingUrl { get; }

        public string Name { get => name; set => Set(ref name, value); }

        public WorkspaceConnectionType ConnectionType { get => workspaceType; set => Set(ref workspaceType, value); }

        private void OnConnectToWorkspace()
        {
            switch (ConnectionType)
            {
                case WorkspaceConnectionType.Cloud:

                    // A connection passed to the constructor is used as is. Otherwise the
                    // provider's list is searched by Id, and the first match is taken.
                    var workspaceInfo = this.existingConnection
                        ?? this.connectionsProvider.GetAvailableWorkspaceConnectionsInfo().FirstOrDefault(w => w.Id.SameText(Id));

                    if (workspaceInfo is not null)
                    {
                        DXP.Edms.LoginToWorkspace(workspaceInfo.Id);
                    }
                    else
                    {
                        DxpHelper.LoginWithUI();
                    }

                    break;
                case WorkspaceConnectionType.OnPrem:
                    DxpHelper.LoginOnPremServer(Id, Name);
                    break;
                case WorkspaceConnectionType.NotConnected:
                    DxpHelper.LoginWithUI();
                    break;
            }
        }
    }
}
