/*
 * Hosts the managed-server project view and switches its main content between a flat project list,
 * a folder browser and a server search. Typing in the search box of either browse view replaces
 * the current view with the shared search view. Clearing the search returns to that browse view.
 * Changing the browse kind reinitializes the pane. The flat list and the search view share a
 * single column collection, so sorting, widths and the parameter columns added after each load
 * apply to both. The chosen browse kind is saved with the dialog's UI settings and restored on
 * load.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.ProjectDialogs.UI.Core;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.SearchBox;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane;

public class ManagedSearchOrBrowseViewModel: MainPaneBaseViewModel
{
    /// <summary>
    /// All four panes are constructed once and reused: switching views only reassigns CurrentView,
    /// so each pane keeps its own loaded state.
    /// </summary>
    private readonly ManagedFolderBrowseViewModel folderBrowseView;
    private readonly ManagedSearchViewModel searchView;
    private readonly IActiveConnectionProvider connectionProvider;
    private readonly ManagedFlatBrowseViewModel flatBrowseView;
    private readonly ManagedBrowseKindSelectorViewModel browseKindSelector;
    /// <summary>
    /// The same collection instance is handed to both the flat browse view and the search view, so
    /// any change made through one grid is seen by the other.
    /// </summary>
    private readonly ObservableCollectionEx<ColumnViewModel> flatBrowseAndSearchColumns = new();
    private readonly IUISettingsManager uiSettingsManager;
    private string name;
    private MainPaneBaseViewModel currentView;

    public ManagedSearchOrBrowseViewModel(ManagedFlatBrowseViewModel managedFlatBrowse,
        ManagedFolderBrowseViewModel managedFolderBrowse,
        ManagedSearchViewModel managedSearch,
        IActiveConnectionProvider connectionProvider,
        IUISettingsManager uiSettingsManager)
    {
        flatBrowseView = managedFlatBrowse;
        folderBrowseView = managedFolderBrowse;
        searchView = managedSearch;
        this.connectionProvider = connectionProvider;
        this.uiSettingsManager = uiSettingsManager;
        // The folder browser gets a box with breadcrumbs, and the flat list gets a plain delayed
        // box. Both report text changes to a handler here, which decides whether the search view
        // takes over.
        var searchBoxFolderBrowse = new DelayedSearchBoxWithBreadcrumbsViewModel(folderBrowseView) {HideBreadcrumbWhenAtRoot = true};
        searchBoxFolderBrowse.PropertyChanged += FolderBrowseSearchBox_PropertyChanged;
        folderBrowseView.TopBox = searchBoxFolderBrowse;
        var searchBoxFlatBrowse = new DelayedSearchBoxViewModel();
        searchBoxFlatBrowse.PropertyChanged += FlatBrowseSearchBox_PropertyChanged;
        flatBrowseView.TopBox = searchBoxFlatBrowse;
        browseKindSelector = new ManagedBrowseKindSelectorViewModel();
        browseKindSelector.PropertyChanged += BrowseKindSelector_PropertyChanged;
        OptionalContent = browseKindSelector;
        // Change events are suppressed while the initial set is filled. Only the columns given
        // OnSortAsync react to sorting; the repository, local-copy and server-folder columns have
        // no sort callback.
        flatBrowseAndSearchColumns.AddRangeSuppressChangeEvents(new[]
        {
            new ColumnViewModel("Name", null, OnSortAsync){Width = 500},
            new ColumnViewModel("Description", null, OnSortAsync){Visible = false},
            new ColumnViewModel("RepositoryFullPath", "Repository Path"){Visible = false},
            new ColumnViewModel("CreatedAt", "Created At", OnSortAsync){Visible = false},
            new ColumnViewModel("Author", null, OnSortAsync){Visible = false},
            new ColumnViewModel("LastModified", "Last Modified", OnSortAsync){Width = 150},
            new ColumnViewModel("LastModifiedBy", "Modified By", OnSortAsync){Visible = false},
            new ColumnViewModel("RepositoryName", "Repository Name"){Visible = false},
            new ColumnViewModel("LocalPath", "Local Path"){Visible = false},
            new ColumnViewModel("HasLocalCopy", "Local Copy"){Visible = false},
            new ColumnViewModel("ServerFolder", "Server Folder"){Visible = false}
        });
        flatBrowseView.Columns = flatBrowseAndSearchColumns;
        searchView.Columns = flatBrowseAndSearchColumns;
    }

    /// <summary>
    /// Cached lazily through ??=, so the connection provider is asked once. If it returns null, it
    /// is asked again on the next read.
    /// </summary>
    public string ServerName => name ??= connectionProvider.GetServerName();

    public MainPaneBaseViewModel CurrentView
    {
        get => currentView;
        // Each assignment also re-points the top boxes through CurrentViewChanged.
        set => SetAndRun(ref currentView, value, CurrentViewChanged);
    }

    public override CancellationTokenSource CancellationSource => CurrentView.CancellationSource;

    protected override async Task DoInitializeAsync(CancellationToken cancellationToken)
    {
        // While a search is showing, the search view is kept. Otherwise the browse view is picked
        // from the selector, and an unexpected enum value throws instead of leaving CurrentView
        // unset.
        if (CurrentView != searchView)
        {
            switch (browseKindSelector.BrowseKind)
            {
                case Enums.ManagedBrowseKind.FlatList:
                    CurrentView = flatBrowseView;
                    break;
                case Enums.ManagedBrowseKind.Folders:
                    CurrentView = folderBrowseView;
                    break;
                default:
                    throw new InvalidOperationException("unknown BrowseKind");
            }
        }

        await CurrentView.InitializeAsync();
        // Runs after every initialization, including a search, but its columns come only from the
        // flat browse view's projects.
        AppendParameterColumns();
    }

    private void AppendParameterColumns()
    {
        // Names are deduplicated keeping the first occurrence. For example, projects with
        // parameters {A, B} and {B, C} yield the columns A, B and C.
        var distinctProjectParameters =
            flatBrowseView.Projects.SelectMany(param => param.Parameters).DistinctBy(param => param.Name);

        var columnMixer = new ColumnMixer(uiSettingsManager, "OpenProjectDialog", "ManagedFlatBrowseGrid");
        columnMixer.AppendColumnsFromFieldNames(flatBrowseAndSearchColumns,
            distinctProjectParameters.Select(param => param.Name));
    }

    private void CurrentViewChanged()
    {
        // Points this pane's top box and the search view's top box at the current view's search
        // box, so the search view shows the same box that triggered it.
        TopBox = CurrentView.SearchBox;
        searchView.TopBox = CurrentView.SearchBox;
    }

    private void FolderBrowseSearchBox_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(SearchBox.SearchText))
        {
            // The mode is read from this pane's own SearchBox, not from the sender. The search
            // view starts again from page one, while the browse view is simply reinitialized.
            CurrentView = SearchBox.IsSearchMode ? searchView : folderBrowseView;
            if (CurrentView == searchView)
                _ = AsyncTaskRunner.RunAsync(searchView.SearchFirstPageAsync);
            else
                _ = AsyncTaskRunner.RunAsync(CurrentView.InitializeAsync);
        }
    }

    private void FlatBrowseSearchBox_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(SearchBox.SearchText))
        {
            CurrentView = SearchBox.IsSearchMode ? searchView : flatBrowseView;
            if (CurrentView == searchView)
                _ = AsyncTaskRunner.RunAsync(searchView.SearchFirstPageAsync);
            else
                _ = AsyncTaskRunner.RunAsync(CurrentView.InitializeAsync);
        }
    }

    /// <summary>
    /// Stays false until the first DoInitializeAsync assigns a view. A BrowseKind change made by
    /// LoadUISettings before that point therefore does not start a load.
    /// </summary>
    private bool IsCategoryInitialized => CurrentView != default;
    
    private void BrowseKindSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ManagedBrowseKindSelectorViewModel.BrowseKind) && IsCategoryInitialized)
        {
            // DoInitializeAsync only picks a browse view when the search view is not current, so
            // an active search is cancelled before reinitializing.
            if (CurrentView == searchView)
                SearchBox.CancelSearchCommand.Execute(null);
            _ = AsyncTaskRunner.RunAsync(InitializeAsync);
        }
    }


    /// <summary>
    /// Sorting re-queries the server from page one only when the search view is current and the
    /// server supports extended project search. Otherwise a completed task is returned, and any
    /// other current view throws.
    /// </summary>
    private Task OnSortAsync() => CurrentView is ManagedSearchViewModel searchViewModel
            ? connectionProvider.GetIsExtendedProjectSearchSupported() ? searchViewModel.SearchFirstPageAsync()
                : Task.FromResult(true)
            : throw new InvalidOperationException(
                $"OnSortAsync should fire only when current view is Flat Browse or Search");

    internal override void SaveUISettings()
    {
        flatBrowseView.SaveUISettings();
        folderBrowseView.SaveUISettings();
        searchView.SaveUISettings();
        // The browse kind is stored as its enum name, under the same dialog key that
        // LoadUISettings reads.
        uiSettingsManager.SaveProperty(
            "OpenProjectDialog",
            "ManagedBrowseKind",
            browseKindSelector.BrowseKind.ToString());
    }

    internal override void LoadUISettings()
    {
        flatBrowseView.LoadUISettings();
        folderBrowseView.LoadUISettings();
        searchView.LoadUISettings();
        var browseKindString = uiSettingsManager.LoadProperty(
            "OpenProjectDialog",
            "ManagedBrowseKind",
            browseKindSelector.BrowseKind.ToString());
        // The current kind doubles as the load default and as the fallback when the stored string
        // does not parse. Setting it raises the selector's change event, which the
        // IsCategoryInitialized guard ignores before the first load.
        browseKindSelector.BrowseKind = Enum.TryParse(browseKindString, out Enums.ManagedBrowseKind kind) ? kind : browseKindSelector.BrowseKind;

    }
}
