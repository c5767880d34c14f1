/*
 * Runs paged project searches against the active connection and accumulates the results in
 * Projects. A first-page search clears the list and resets the page. A next-page search advances
 * the page. Both clear IsInitialized, because DoInitializeAsync does nothing once a page has
 * loaded. A sorted grid column is translated to a server field name for the query. The selected
 * project, or this view model when nothing is selected, is pushed to the selected-item manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;
using Melnotro.ProjectDialogs.X2.UI.DialogData;
using DevExpress.Data;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane;

public class ManagedSearchViewModel: GridPaneBaseViewModel, IManagedFolderViewModel<ProjectViewModel>
{
    protected const int PageSize = 50;
    protected readonly IProjectsProvider ProjectsProvider;
    protected readonly IActiveConnectionProvider ActiveConnectionProvider;
    protected readonly ISelectedItemManagerViewModel SelectedItemManager;
    protected readonly IUISettingsManager UiSettingsManager;

    /// <summary>
    /// Only these six grid fields can be sent as a server sort. A sort on any other column leaves
    /// OrderBy unset.
    /// </summary>
    protected static readonly Dictionary<string, string> DomainToServerFieldMap
        = new()
        {
            { nameof(ProjectViewModel.Name), nameof(Project.NAME) },
            { nameof(ProjectViewModel.Description), nameof(Project.DESCRIPTION) },
            { nameof(ProjectViewModel.CreatedAt), nameof(Project.CREATEDAT) },
            { nameof(ProjectViewModel.Author), nameof(Project.CreatorFirstName) },
            { nameof(ProjectViewModel.LastModified), nameof(Project.LASTMODIFIEDAT) },
            { nameof(ProjectViewModel.LastModifiedBy), nameof(Project.ModifiedByFirstName) }
        };

    public ObservableCollectionEx<ProjectViewModel> Projects { get; } = new();
    protected readonly ProjectViewModelFactory ProjectViewModelFactory;
    private ProjectViewModel selectedProject;
    private int pageNumber;
    private int totalCount;

    public ManagedSearchViewModel(IProjectsProvider projectsProvider, IActiveConnectionProvider activeConnectionProvider,
                                  ISelectedItemManagerViewModel selectedItemManager, ManagedProjectContextMenuViewModel contextMenu,
                                  IUISettingsManager uiSettingsManager, ProjectViewModelFactory projectViewModelFactory)
    {
        ProjectsProvider = projectsProvider;
        ActiveConnectionProvider = activeConnectionProvider;
        SelectedItemManager = selectedItemManager;
        UiSettingsManager = uiSettingsManager;
        ProjectViewModelFactory = projectViewModelFactory;

        ProjectContextMenu = contextMenu;
        SearchFirstPageCommand = new AsyncCommand(SearchFirstPageAsync);
        SearchNextPageCommand = new AsyncCommand(SearchNextPageAsync, CanSearchNextPage);
        OpenSelectedItemCommand = selectedItemManager.OpenCommand;
        CustomUnboundColumnDataCommand = new UnboundColumnCommand(this);
    }

    public ProjectViewModel SelectedProject
    {
        get => selectedProject;
        set => SetAndRun(ref selectedProject, value, OnSelectedChanged);
    }

    public int PageNumber
    {
        get => pageNumber;
        set => Set(ref pageNumber, value);
    }

    public int TotalCount
    {
        get => totalCount;
        set => Set(ref totalCount, value);
    }

    public AsyncCommand SearchFirstPageCommand { get; }
    public AsyncCommand SearchNextPageCommand { get; }
    public ICommand OpenSelectedItemCommand { get; }
    public UnboundColumnCommand CustomUnboundColumnDataCommand { get; }
    public ManagedProjectContextMenuViewModel ProjectContextMenu { get; }
    /// <summary>
    /// Falls back to this view model itself, so the selected-item manager always receives a
    /// non-null entity.
    /// </summary>
    protected NotifyPropertyChangedBase SelectedEntity => SelectedProject ?? (NotifyPropertyChangedBase)this;

    protected bool IsInitialized { get; set; }

    protected override async Task DoInitializeAsync(CancellationToken cancellationToken)
    {
        var stopWatch = Stopwatch.StartNew();
        // Set before the early return, so the manager is updated even when no query runs.
        SelectedItemManager.Entity = SelectedEntity;

        // A disconnected session or an already-loaded page returns without querying and without
        // recording timing.
        if (IsInitialized || !ActiveConnectionProvider.IsConnected)
            return;

        var args = new FindProjectsArgs()
        {
            Filter = SearchBox.SearchText,
            StartIndex = PageNumber - 1,
            CountPerPage = PageSize,
            IsServerSearchSupported = ActiveConnectionProvider.GetIsExtendedProjectSearchSupported()
        };

        // The first column with a sort wins. For example, Last Modified sorted descending sends
        // OrderBy "LASTMODIFIEDAT" with OrderByAsc false.
        var sortedColumn = Columns.FirstOrDefault(column => column.SortOrder != ColumnSortOrder.None);
        if (sortedColumn != null && DomainToServerFieldMap.TryGetValue(sortedColumn.FieldName, out var sortFieldName))
        {
            args.OrderBy = sortFieldName;
            args.OrderByAsc = sortedColumn.SortOrder == ColumnSortOrder.Ascending;
        }

        var result = await ProjectsProvider.FindProjectsAsync(args);
        // Results that arrive after cancellation are dropped, and IsInitialized stays false, so
        // the next InitializeAsync queries again.
        if (cancellationToken.IsCancellationRequested)
            return;

        // The factory flag is only on while view models are created and is reset in finally, even
        // if Create throws.
        ProjectViewModelFactory.SetCanUpdateRepositoryList(true);
        try
        {
            // Pages are appended rather than replaced, so the list grows page by page until
            // SearchFirstPageAsync clears it.
            Projects.AddRangeSuppressChangeEvents(result.Projects.Select(project => ProjectViewModelFactory.Create(project)));
            TotalCount = result.TotalCount;
        }
        finally
        {
            ProjectViewModelFactory.SetCanUpdateRepositoryList(false);
        }
        
        IsInitialized = true;

        stopWatch.Stop();

        PerformanceAnalytics.TrackServerPerformanceScopeFeatureValue("OpenProjectDialog.Load.Server",
            Convert.ToInt32(stopWatch.ElapsedMilliseconds));
    }

    internal Task SearchFirstPageAsync()
    {
        Projects.Clear();
        SelectedProject = null;
        PageNumber = 1;
        IsInitialized = false;
        return InitializeAsync();
    }

    private Task SearchNextPageAsync()
    {
        PageNumber++;
        IsInitialized = false;
        return InitializeAsync();
    }

    /// <summary>
    /// With a total of 120, page 2 allows another page (100 &lt; 120), but page 3 does not (150 is
    /// not &lt; 120).
    /// </summary>
    private bool CanSearchNextPage() => PageNumber * PageSize < TotalCount;

    private void OnSelectedChanged() => SelectedItemManager.Entity = SelectedEntity;

    internal override void SaveUISettings()
    {
    }

    internal override void LoadUISettings()
    {
    }

    /// <summary>
    /// Uses ElementAt, so an index outside Projects throws ArgumentOutOfRangeException.
    /// </summary>
    public ProjectViewModel ProjectAt(int index) => Projects.ElementAt(index);
}
