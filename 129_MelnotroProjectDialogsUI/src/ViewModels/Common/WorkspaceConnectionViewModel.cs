/*
 * Wraps one WorkspaceConnectionInfo for binding and exposes ConnectToWorkspaceCommand, which picks
 * a login call on the shared connection provider according to the connection's type.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using System.Windows.Input;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common
{
    public class WorkspaceConnectionViewModel : NotifyPropertyChangedBase
    {
        private readonly IActiveConnectionProvider connectionProvider;
        public WorkspaceConnectionViewModel(WorkspaceConnectionInfo model, IActiveConnectionProvider connectionProvider)
        {
            Model = model;
            this.connectionProvider = connectionProvider;
            // Created once in the constructor, so the bound command object never changes for this
            // instance.
            ConnectToWorkspaceCommand = new SimpleCommand(OnConnectToWorkspace);
        }

        public ICommand ConnectToWorkspaceCommand { get; }

        public WorkspaceConnectionInfo Model { get; }

        private void OnConnectToWorkspace()
        {
            // Platform connections log in by Id, on-premises servers by Id and Name, and Custom
            // starts the provider's interactive login; any other type value does nothing.
            switch (Model.Type)
            {
                case WorkspaceConnectionType.PlatformConnection:
                    connectionProvider.LoginToWorkspace(Model.Id);
                    break;
                case WorkspaceConnectionType.OnPremServer:
                    connectionProvider.LoginOnPremServer(Model.Id, Model.Name);
                    break;
                case WorkspaceConnectionType.Custom:
                    CustomLogin();
                    break;
            }
        }

        private void CustomLogin()
        {
            connectionProvider.LoginWithUI();
        }
    }
}
