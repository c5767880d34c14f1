using System.Windows.Forms.Integration;
using DXP;
using Melnotro.Edp.ComponentSearch.View;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.ComponentSearch.View.Views;
using RT_ClientServerInterface;

namespace Melnotro.Edp.ComponentSearch.Plugin;

/// <summary>
/// The Components panel's content: the search view (064) over its view model, made from the
/// plug-in's container when the panel is first shown, and what the module asks of it.
/// </summary>
internal sealed class PanelControl
{
    private readonly ViewContainer viewContainer;
    private readonly bool isDxpPhysical;
    private IServerView serverView;

    public PanelControl(ViewContainer viewContainer, bool isDxpPhysical)
    {
        this.viewContainer = viewContainer;
        this.isDxpPhysical = isDxpPhysical;
    }

    /// <summary>Null until the panel is first shown.</summary>
    public ComponentSearchViewModel ViewModel { get; private set; }

    /// <summary>Whether the host runs with an editor's licence (placing and editing allowed).</summary>
    public bool IsDxpPhysical => isDxpPhysical;

    public void SetServerView(IServerView view) => serverView = view;

    public void Initialize()
    {
        ViewModel = viewContainer.Resolve<ComponentSearchViewModel>();
        var control = new ComponentSearchControl { DataContext = ViewModel };
        ViewModel.Initialize(control);
        if (serverView is ServerPanelView { Frm: { } form })
        {
            form.Controls.Add(new ElementHost { Child = control, Dock = System.Windows.Forms.DockStyle.Fill });
        }
    }

    public void LoadOptions() => ViewModel?.LoadSettings();

    public void SaveOptions() => ViewModel?.SaveSettings();

    /// <summary>
    /// Searches the text; with all revisions, the text names the revisions ('|'-separated) whose
    /// components are shown.
    /// </summary>
    public async Task SearchAsync(string request, bool forceAllRevisions)
    {
        if (ViewModel == null)
        {
            return;
        }

        if (forceAllRevisions)
        {
            await ViewModel.SearchMultipleRevisions(request.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries).ToList());
            return;
        }

        ViewModel.SearchBoxViewModel.SearchText = request;
        ViewModel.SearchBoxViewModel.StartSearchCommand.Execute(null);
    }

    public void ExecuteMultipleComponentsSearch(string healthReport, List<string> revisionGuids)
    {
        if (ViewModel != null && revisionGuids.Any())
        {
            _ = ViewModel.SearchMultipleRevisions(revisionGuids);
        }
    }

    public void ActiveDocumentTypeChanged() => ViewModel?.ActiveDocumentTypeChanged();

    public void RefreshContent() => ViewModel?.RefreshContentWithDelay();

    public Task RefreshAllContent() => ViewModel?.RefreshAllContexts() ?? Task.CompletedTask;

    public Task RefreshLocalLibraryContent(string filePath) => ViewModel?.RefreshLocalLibraryContext(filePath) ?? Task.CompletedTask;

    /// <summary>The server's folder changed: the shown results are read again.</summary>
    public void OnServerFolderUpdated(string folderGuid) => ViewModel?.RefreshContentWithDelay();

    public void UpdateUnmanagedLibraries() => ViewModel?.UpdateUnmanagedLibraries();

    /// <summary>The server was connected (true) or disconnected: the sources are made again.</summary>
    public void UpdateLibraries(bool connected) => _ = ViewModel?.SearchSourcesViewModel.RefreshAsync(connected);

    public void UpdateServerConnection() => ViewModel?.RefreshAvailableWorkSpaces(true);

    public void UpdateAspectsAvailability() => ViewModel?.FeatureSupportViewModel.UpdateFeatureInfo();

    public void StartPreloadCategories() => viewContainer.Resolve<ISearchSourcesProvider>()?.StartPreloadServerSources();

    public void UnloadContent()
    {
        (serverView as ServerPanelView)?.Frm?.Controls.Clear();
        ViewModel = null;
    }
}
