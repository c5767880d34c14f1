/*
 * Builds the folder tree as a flat list: the project file's folder first, then every folder below
 * it in case-insensitive order, skipping anything inside .git or .svn. Setting
 * CurrentProjectFullPath rebuilds the list and keeps the selection on the same path, or else moves
 * it to the root; SelectedFolderChanged reports each change of selection. Delete, new sub-folder
 * and paste change the disk and then rebuild. Status and location notifications rebuild only when
 * a name lies under the root.
 */
using System.Collections.ObjectModel;
using Melnotro.Controls.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces.CopyPaste;
using Melnotro.VersionControl.Contracts.Models.CopyPaste;
using Melnotro.VersionControl.Contracts.Models.Helpers;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>
/// The storage manager's folders: the folder of the current project (or library) and every
/// folder below it, the version-control systems' own folders left out; the selected ones are
/// copied, deleted, renamed and given new sub-folders.
/// </summary>
public class FoldersViewModel : NotifyPropertyChangedBase, IFoldersViewModel
{
    /// <summary>
    /// Base name of a new sub-folder; when the name is taken, a number from 2 upward is added.
    /// </summary>
    private const string NewFolderName = "New Folder";
    private readonly ICopyPasteService copyPasteService;
    private readonly IUIService uiService;
    private string caption;
    private string currentProjectFullPath;
    private string freeDocument;
    private FolderModel selectedFolder;
    private bool isFocused;
    private bool isInEditMode;
    private bool documentIsSVNDBLibRelated;

    public FoldersViewModel(ICopyPasteService copyPasteService, IUIService uiService)
    {
        this.copyPasteService = copyPasteService;
        this.uiService = uiService;
    }

    public event EventHandler<ValueChangedEventArgs<FolderModel>> SelectedFolderChanged;

    public ObservableCollection<FolderModel> FolderItems { get; } = new();

    public IEnumerable<FolderModel> Folders => FolderItems;

    public ObservableCollection<FolderModel> SelectedFolderItems { get; } = new();

    /// <summary>
    /// The multi-selection when it has items. Otherwise it is the single selection wrapped in an
    /// array, or the empty multi-selection when nothing is selected.
    /// </summary>
    public IEnumerable<FolderModel> SelectedFolders => SelectedFolderItems.Count > 0 || SelectedFolder == null ? SelectedFolderItems : new[] { SelectedFolder };

    public string Caption
    {
        get => caption;
        set => Set(ref caption, value);
    }

    public string CurrentProjectFullPath
    {
        get => currentProjectFullPath;
        set
        {
            if (Set(ref currentProjectFullPath, value))
                RefreshDirectoryTree();
        }
    }

    public string FreeDocument
    {
        get => freeDocument;
        set => Set(ref freeDocument, value);
    }

    public FolderModel SelectedFolder
    {
        get => selectedFolder;
        set
        {
            var oldValue = selectedFolder;
            if (Set(ref selectedFolder, value))
                SelectedFolderChanged?.Invoke(this, new ValueChangedEventArgs<FolderModel>(oldValue, value));
        }
    }

    public bool IsFocused
    {
        get => isFocused;
        set => Set(ref isFocused, value);
    }

    public bool IsInEditMode
    {
        get => isInEditMode;
        set => Set(ref isInEditMode, value);
    }

    public bool DocumentIsSVNDBLibRelated
    {
        get => documentIsSVNDBLibRelated;
        set => Set(ref documentIsSVNDBLibRelated, value);
    }

    /// <summary>The folder of the project file; null without a project.</summary>
    private string RootFolder => string.IsNullOrEmpty(CurrentProjectFullPath) ? null : Path.GetDirectoryName(CurrentProjectFullPath);

    /// <summary>Lists the folders again; the selection stays on the same folder while it exists, else goes to the root.</summary>
    public void RefreshDirectoryTree()
    {
        // The path survives the rebuild, which creates new FolderModel objects.
        var selectedPath = SelectedFolder?.Path;
        FolderItems.Clear();
        SelectedFolderItems.Clear();
        var root = RootFolder;
        if (root == null || !Directory.Exists(root))
        {
            // Without a project, or when its folder is gone, the list stays empty and the
            // selection is null.
            SelectedFolder = null;
            return;
        }

        FolderItems.Add(new FolderModel { Path = root });
        // All levels are read at once and sorted without case after the root, for example C:\P,
        // C:\P\Lib, C:\P\Lib\Old, C:\P\Src.
        foreach (var folder in Directory.EnumerateDirectories(root, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
        {
            if (!IsRepositoryFolder(root, folder))
                FolderItems.Add(new FolderModel { Path = folder });
        }
        // FolderItems[0] exists because the root was just added, so a successful rebuild never
        // leaves the selection null.
        SelectedFolder = FolderItems.FirstOrDefault(f => f.Path.IsSameFile(selectedPath)) ?? FolderItems[0];
    }

    public void ClearFolders()
    {
        FolderItems.Clear();
        SelectedFolderItems.Clear();
        SelectedFolder = null;
    }

    /// <summary>The project's own folder is neither deleted nor renamed here.</summary>
    public bool CanDeleteFolder() => SelectedFolder != null && !SelectedFolder.Path.IsSameFile(RootFolder);

    public void DeleteFolder()
    {
        // A refused confirmation, or the root folder as the selection, leaves the disk untouched.
        if (!CanDeleteFolder() || !uiService.GetUserConfirmation($"Delete the folder \"{SelectedFolder.Path}\" and everything in it?"))
            return;
        // Deletes recursively. The selection is cleared first, so the rebuild falls back to the
        // root.
        Directory.Delete(SelectedFolder.Path, true);
        SelectedFolder = null;
        RefreshDirectoryTree();
    }

    public bool CanRenameFolder() => CanDeleteFolder();

    /// <summary>Makes a new folder in the selected one, selects it and starts editing its name.</summary>
    public void CreateSubFolder()
    {
        if (SelectedFolder == null)
            return;
        var path = Path.Combine(SelectedFolder.Path, NewFolderName);
        // For example, with New Folder and New Folder (2) present, the new folder is New Folder
        // (3).
        for (var i = 2; Directory.Exists(path); i++)
            path = Path.Combine(SelectedFolder.Path, $"{NewFolderName} ({i})");
        Directory.CreateDirectory(path);
        RefreshDirectoryTree();
        // Selected after the rebuild so that the new item is chosen; edit mode then lets the user
        // type the folder's name.
        SelectedFolder = FolderItems.FirstOrDefault(f => f.Path.IsSameFile(path));
        IsInEditMode = true;
    }

    public bool CanCopyFolders() => SelectedFolders.Any();

    public void CopyFolders() => copyPasteService.Copy(SelectedFolders.Select(f => new CopyPasteItem(f.Path, CopyPasteItemType.Folder)).ToList());

    public bool Paste()
    {
        // Nothing happens without a target folder or with an empty copy list; true tells the
        // caller that something was pasted.
        if (SelectedFolder == null || copyPasteService.GetCopyPasteList().Count == 0)
            return false;
        copyPasteService.Paste(SelectedFolder.Path);
        RefreshDirectoryTree();
        return true;
    }

    public void StatusChanged(string[] fileNames) => RefreshIfUnderRoot(fileNames);

    public void LocationInRepositoryChanged(string[] fileNames) => RefreshIfUnderRoot(fileNames);

    private void RefreshIfUnderRoot(string[] fileNames)
    {
        var root = RootFolder;
        // A plain case-insensitive prefix test against the root path.
        if (root != null && fileNames.Any(f => f.StartsWith(root, StringComparison.OrdinalIgnoreCase)))
            RefreshDirectoryTree();
    }

    private static bool IsRepositoryFolder(string root, string folder) =>
        folder.Substring(root.Length).Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
            .Any(part => part.Equals(".git", StringComparison.OrdinalIgnoreCase) || part.Equals(".svn", StringComparison.OrdinalIgnoreCase));
}
