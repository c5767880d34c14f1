/*
 * Wraps one workspace connection entry for display and routes the connect command to the
 * repository login call that fits its type. A null connection is tolerated: the name stays null,
 * the type defaults to Legacy and Id is an empty string.
 */
using System;
using Melnotro.Controls.Wpf;
using Melnotro.Altimade.Contracts.Enums;
using Melnotro.Altimade.Contracts.Model.Workspaces;
using Melnotro.Altimade.Contracts.Repositories;
using Melnotro.Altimade.UI.Infrastructure.ViewModels;
using System.Windows.Input;

namespace Melnotro.Altimade.UI.ViewModels;

public class WorkspaceConnectionViewModel : ViewModelBase
{
    private readonly IRepository repository;
    private readonly IWorkspaceConnectionInfo connection;
    private ICommand connectToWorkspaceCommand;
    private ICommand learnMoreCommand;
    private WorkspaceConnectionType workspaceType;
    private string name;

    public WorkspaceConnectionViewModel(IWorkspaceConnectionInfo connection, IRepository repository)
    {
        this.connection = connection;
        this.repository = repository;
        this.Name = connection?.Name;
        this.ConnectionType = connection?.Type ?? WorkspaceConnectionType.Legacy;
    }

    public ICommand ConnectToWorkspaceCommand => connectToWorkspaceCommand ??= new SimpleCommand(OnConnectToWorkspace);

    /// <summary>
    /// The non-null result lets ProjectViewModel call Equals on it directly when matching GUIDs.
    /// </summary>
    public string Id => connection?.Id ?? String.Empty;
    public string Name
    {
        get => name;
        set => Set(ref name, value, "Name");
    }

    public WorkspaceConnectionType ConnectionType
    {
        get => workspaceType;
        set => Set(ref workspaceType, value);
    }

    private void OnConnectToWorkspace()
    {
        // The type is read when the command runs, so a later change to ConnectionType changes
        // which login is used. Values outside the three cases do nothing.
        switch (ConnectionType)
        {
            case WorkspaceConnectionType.Cloud:

                // A cloud workspace entry without connection details falls back to the interactive login.
                if (this.connection != null)
                {
                    repository.LoginToWorkspace(this.connection);
                }
                else
                {
                    repository.LoginWithUI();
                }

                break;

            case WorkspaceConnectionType.Altimade:

                repository.LoginOnPremServer(this.connection);

                break;

            // Legacy entries always use the interactive login and ignore any connection details.
            case WorkspaceConnectionType.Legacy:
                repository.LoginWithUI();
                break;
        }
    }

    public ICommand LearnMoreCommand => learnMoreCommand ??= new SimpleCommand(OnLearnMore);

    private void OnLearnMore()
    {
        repository.OpenA365LearnMorePage();
    }
}
