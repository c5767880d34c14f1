/*
 * Base for panels that list workspace connections. It keeps one collection of items, exposes the
 * default collection view over it for binding, and rebuilds the list from the repository each time
 * the panel is moved to.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.Workspace;
using CollaborativeEditing.Models.Parameters;
using CollaborativeEditing.ViewModels.Connections.Items;

namespace CollaborativeEditing.ViewModels.Connections;

public abstract class WorkSpacesBaseViewModel : ConnectionBaseViewModel
{
    protected WorkSpacesBaseViewModel(IRepository repository) : base(repository)
    {
        // The field initializer has already run at this point, so the view wraps the same
        // collection that later refreshes fill.
        WorkspaceView = CollectionViewSource.GetDefaultView(workspaces);
    }

    public ICollectionView WorkspaceView { get; }

    private readonly ObservableCollectionEx<WorkspaceConnectionViewModel> workspaces =
        new ObservableCollectionEx<WorkspaceConnectionViewModel>();

    public ObservableCollectionEx<WorkspaceConnectionViewModel> Workspaces
    {
        get { return workspaces; }
    }

    public void UpdateAvailableWorkspaces()
    {
        Workspaces.Clear();

        var workspaceInfos = Repository.GetAvailableWorkspaceConnections();

        using (workspaces.DeclareSuppressChangeEventsBlock())
        {
            // Each new item wraps one connection info returned by the repository and shares this
            // panel's repository.
            workspaces.AddRange(workspaceInfos.Select(x => new WorkspaceConnectionViewModel(x, Repository)));
        }
    }

    public override void OnMove(BaseStateParameters source)
    {
        base.OnMove(source);

        UpdateAvailableWorkspaces();
    }
}
