/*
 * Wraps one workspace connection as a list item. Name and ConnectionType are copied from the
 * connection at construction, Id is read through to it, and ConnectToWorkspaceCommand picks a
 * login path on the repository from the current ConnectionType. A null connection is accepted and
 * gives a null Name, an Undefined type and an empty Id.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Dialogs;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.Workspace;

namespace CollaborativeEditing.ViewModels.Connections.Items;

public class WorkspaceConnectionViewModel : NotifyPropertyChangedBase
{
    private readonly IRepository repository;

    private readonly IWorkspaceConnectionInfo connection;

    private WorkspaceConnectionType workspaceType;

    private string name;

    private ICommand connectToWorkspaceCommand;

    private ICommand learnMoreCommand;

    public WorkspaceConnectionViewModel(IWorkspaceConnectionInfo connection, IRepository repository)
    {
        this.connection = connection;
        this.repository = repository;

        Name = connection?.Name;
        ConnectionType = connection?.Type ?? WorkspaceConnectionType.Undefined;
    }

    public ICommand ConnectToWorkspaceCommand
    {
        get { return connectToWorkspaceCommand ??= new SimpleCommand(OnConnectToWorkspace); }
    }

    public ICommand LearnMoreCommand
    {
        get { return learnMoreCommand ??= new SimpleCommand(OnLearnMore); }
    }

    private void OnLearnMore()
    {
        repository.OpenA365LearnMorePage();
    }

    public string Id => connection?.Id ?? string.Empty;

    public string Name
    {
        get { return name; }
        set { Set(ref name, value); }
    }

    public WorkspaceConnectionType ConnectionType
    {
        get { return workspaceType; }
        set { Set(ref workspaceType, value); }
    }

    /// <summary>
    /// Cloud logs into the stored connection, or falls back to the interactive login when there is
    /// none. Afs passes the connection, null or not, to the on-premises login. Custom always uses
    /// the interactive login, and Undefined or any other type does nothing.
    /// </summary>
    private void OnConnectToWorkspace()
    {
        switch (ConnectionType)
        {
            case WorkspaceConnectionType.Cloud:
                if (connection != null)
                {
                    repository.LoginToWorkspace(connection);
                }
                else
                {
                    repository.LoginWithUI();
                }

                break;

            case WorkspaceConnectionType.Afs:
                repository.LoginOnPremServer(connection);
                break;

            case WorkspaceConnectionType.Custom:
                repository.LoginWithUI();
                break;
        }
    }
}
