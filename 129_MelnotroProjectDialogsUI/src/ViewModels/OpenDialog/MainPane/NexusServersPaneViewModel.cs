/*
 * Wraps the servers view model as a main pane that has no top row, needs no loading and stores no
 * UI settings.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane;

public class NexusServersPaneViewModel: MainPaneBaseViewModel
{
    public NexusServersPaneViewModel(ServersViewModel serversViewModel)
    {
        Content = serversViewModel;
    }

    public ServersViewModel Content { get; }

    public override bool HasTopRowContent { get; } = false;

    /// <summary>
    /// Initialization completes at once, because the servers content needs no loading here.
    /// </summary>
    protected override Task DoInitializeAsync(CancellationToken cancellationToken) => Task.FromResult(true);

    internal override void LoadUISettings()
    {
    }

    internal override void SaveUISettings()
    {
    }
}
