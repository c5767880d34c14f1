/*
 * Browses a server folder hierarchy in a grid, tracking one current folder that starts at a root
 * with an empty GUID and no parent. The navigation commands and the selected-item manager's
 * OpenManagedFolder event change the current folder and then call InitializeAsync.
 * DoInitializeAsync then points the selected-item manager at the folder's selected entity, updates
 * the search box breadcrumbs, loads the folder and appends one column per distinct project
 * parameter name. Default columns are added once in the constructor, and column layout is saved
 * and loaded under the same settings key pair that the column mixer uses.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.Core;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities.ProjectParameters;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.SearchBox;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using System;
using System.Threading;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane;

public class ManagedFolderBrowseViewModel : GridPaneBaseViewModel, IFolderTreeViewModel, IManagedFolderViewModel<ProjectViewModel>
{
    private readonly ISelectedItemManagerViewModel selectedItemManager;
    private readonly IUISettingsManager uiSettingsManager;
    private readonly ColumnViewModel[] defaultColumns;
    private FolderViewModel currentFolder;

    public ManagedFolderBrowseViewModel(
        IProjectsProvider projectsProvider,
        IProjectFoldersProvider foldersProvider,
        ISelectedItemManagerViewModel selectedItemManager,
        ManagedProjectContextMenuViewModel projectContextMenu,
        IUISettingsManager uiSettingsManager,
        IActiveConnectionProvider activeConnectionProvider,
        ProjectViewModelFactory projectViewModelFactory)
    {
        this.selectedItemManager = selectedItemManager;
        this.uiSettingsManager = uiSettingsManager;
        ProjectContextMenu = projectContextMenu;

        OpenSelectedItemCommand = new AsyncCommand(OpenSelectedItem);
        NavigateToParentFolderCommand = new AsyncCommand(NavigateToParentFolder, CanNavigateToParentFolder);
        CustomUnboundColumnDataCommand = new UnboundColumnCommand(this);

        // The manager can fire this to run the same path as the open command: a selected folder is
        // navigated into, and a selected project runs the manager's OpenCommand.
        selectedItemManager.OpenManagedFolder += OnOpenSelectedFolder;

        // The root has no parent, so CanNavigateToParentFolder is false at the top and
        // ParentFolderName is null there.
        var rootFolder = new ServerFolder { HRID = "Top", GUID = string.Empty };
        RootFolder = new FolderViewModel(rootFolder, null,  foldersProvider, projectsProvider, selectedItemManager, 
            projectViewModelFactory, activeConnectionProvider);

        CurrentFolder = RootFolder;

        // Only Name, sorted ascending, and Last Modified are visible by default; parameter columns
        // are appended after these during initialization.
        defaultColumns =
        [
            new("Name"){ Width = 500d, SortOrder = DevExpress.Data.ColumnSortOrder.Ascending },
            new("Description") { Visible = false },
            new("RepositoryFullPath", "Repository Path") { Visible = false },
            new("CreatedAt", "Created At") { Visible = false },
            new("Author") { Visible = false },
            new("LastModified", "Last Modified") { Width = 150d },
            new("LastModifiedBy", "Modified By") { Visible = false },
            new("RepositoryName", "Repository Name") { Visible = false },
            new("LocalPath", "Local Path") { Visible = false },
            new("HasLocalCopy", "Local Copy") { Visible = false },
            new("ServerFolder", "Server Folder") { Visible = false },
        ];

        Columns.AddRangeSuppressChangeEvents(defaultColumns);
    }

    public FolderViewModel RootFolder { get; set; }

    public FolderViewModel CurrentFolder
    {
        get => currentFolder;
        set => Set(ref currentFolder, value);
    }

    public AsyncCommand OpenSelectedItemCommand { get; }

    public AsyncCommand NavigateToParentFolderCommand { get; }

    public UnboundColumnCommand CustomUnboundColumnDataCommand { get; }

    public ManagedProjectContextMenuViewModel ProjectContextMenu { get; }

    public string ParentFolderName => CurrentFolder?.ParentFolder?.Name;

    /// <summary>
    /// The cast accepts only a FolderViewModel; any other IFolderViewModel throws
    /// InvalidCastException before navigation happens.
    /// </summary>
    public async Task NavigateToFolderAsync(IFolderViewModel folder)
    {
        CurrentFolder = (FolderViewModel)folder;
        await InitializeAsync();
    }

    public async Task NavigateToParentFolder()
    {
        // Checking the parent again keeps a direct call at the root a no-op, even though the
        // command's can-execute already blocks it.
        if (CurrentFolder.ParentFolder is { } parent)
        {
            await NavigateToFolderAsync(parent);
        }
    }

    /// <summary>
    /// Returns null when there is no current folder or content, or when the item at that index is a
    /// folder rather than a project; an index outside the item range makes ElementAt throw.
    /// </summary>
    public ProjectViewModel ProjectAt(int index)
    {
        return CurrentFolder?.Content?.Items.ElementAt(index) as ProjectViewModel;
    }

    protected override async Task DoInitializeAsync(CancellationToken cancellationToken)
    {
        // The entity is set before the folder loads, and the cast assumes SearchBox is a
        // breadcrumbs search box.
        selectedItemManager.Entity = CurrentFolder.Content.SelectedEntity;
        ((SearchBoxWithBreadcrumbsViewModel)SearchBox).Update(CurrentFolder);
        await CurrentFolder.InitializeAsync(CancellationSource.Token);

        // This runs after the folder has loaded, so parameter names come from the folder's loaded
        // projects.
        AppendParameterColumns();
    }

    private async Task OpenSelectedItem()
    {
        // Any other selection, including null, does nothing.
        switch (CurrentFolder.Content.SelectedItem)
        {
            case FolderViewModel folder:
                await NavigateToFolderAsync(folder);
                break;
            case ProjectViewModel:
                selectedItemManager.OpenCommand.Execute(null);
                break;
        }
    }

    private bool CanNavigateToParentFolder()
    {
        return CurrentFolder.ParentFolder != null;
    }

    private void OnOpenSelectedFolder(object sender, EventArgs e)
    {
        OpenSelectedItemCommand.Execute(null);
    }

    private void AppendParameterColumns()
    {
        // The key pair matches SaveUISettings and LoadUISettings, so appended columns use the same
        // stored layout.
        var columnLoader = new ColumnMixer(uiSettingsManager, "OpenProjectDialog",
            "ManagedBrowseGrid");
        var parameterNames = GetAllParameters().Select(param => param.Name);
        columnLoader.AppendColumnsFromFieldNames(Columns, parameterNames);
    }

    private IEnumerable<ProjectParameterViewModel> GetAllParameters()
    {
        var folderContent = CurrentFolder?.Content;

        if (folderContent != null)
        {
            // Folders are skipped, and DistinctBy keeps the first parameter of each name: two
            // projects that both carry "Revision" give one "Revision" column.
            var parameters = folderContent.Items
                .Where(i => i is ProjectViewModel)
                .Cast<ProjectViewModel>()
                .SelectMany(p => p.Parameters)
                .DistinctBy(param => param.Name);

            return parameters;
        }

        // With no current content, the list is empty and no parameter columns are appended.
        return [];
    }

    internal override void SaveUISettings()
    {
        uiSettingsManager.SaveColumnsState(Columns, "OpenProjectDialog",
            "ManagedBrowseGrid");
    }

    internal override void LoadUISettings()
    {
        uiSettingsManager.LoadColumnsState(Columns, "OpenProjectDialog",
            "ManagedBrowseGrid");
    }
}
