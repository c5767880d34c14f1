/*
 * Keeps the flat file list of one folder, rebuilds it from disk on Refresh, and keeps the
 * selection on the same path where that path still exists. Folder changes, the hide switch and
 * status notifications all lead to Refresh, which BeginUpdate and EndUpdate can hold back so that
 * a batch of changes causes one rebuild. SelectedFile and SelectedFiles are tied: setting the
 * single selection replaces the multi-selection with it. Copy, rename and open act on
 * SelectedFiles. The document focused in the host is selected whenever it is in the list.
 */
using System.Collections.ObjectModel;
using System.Text;
using Melnotro.Controls.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces.CopyPaste;
using Melnotro.VersionControl.Contracts.Models.CopyPaste;
using Melnotro.VersionControl.Contracts.Models.Helpers;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>
/// The storage manager's files: the files of the folder chosen in the folders view (without the
/// files the project does not hold, when those are hidden), or the one free document; the
/// selected ones are opened in the host, copied and renamed.
/// </summary>
public class FilesViewModel : NotifyPropertyChangedBase, IFilesViewModel
{
    private readonly IVcsProjectService vcsProjectService;
    private readonly ICopyPasteService copyPasteService;
    private IFoldersViewModel foldersViewModel;
    private FolderModel currentFolderModel;
    private string currentProjectFullPath;
    private string currentDocument;
    private FileModel selectedFile;
    private bool hideProjectFilesNotInProject;
    private bool isFocused;
    private bool isInEditMode;
    private bool documentIsSVNDBLibRelated;
    private int updateCount;
    private bool refreshPending;

    public FilesViewModel(IVcsProjectService vcsProjectService, ICopyPasteService copyPasteService, IVcsPreferences vcsPreferences)
    {
        this.vcsProjectService = vcsProjectService;
        this.copyPasteService = copyPasteService;
        // Read once here; later changes arrive through the HideProjectFilesNotInProject property.
        hideProjectFilesNotInProject = vcsPreferences.GetHideNotInProject();
    }

    public event EventHandler<ValueChangedEventArgs<FileModel>> SelectedFileChanged;

    public ObservableCollection<FileModel> FileItems { get; } = new();

    public ICollection<FileModel> Files => FileItems;

    public IList<FileModel> SelectedFiles { get; } = new ObservableCollection<FileModel>();

    public FileModel SelectedFile
    {
        get => selectedFile;
        set
        {
            var oldValue = selectedFile;
            if (Set(ref selectedFile, value))
            {
                // Choosing one file resets the multi-selection to that file, or empties it for
                // null, before SelectedFileChanged is raised.
                SelectedFiles.Clear();
                if (value != null)
                    SelectedFiles.Add(value);
                SelectedFileChanged?.Invoke(this, new ValueChangedEventArgs<FileModel>(oldValue, value));
            }
        }
    }

    public FolderModel CurrentFolderModel
    {
        get => currentFolderModel;
        set
        {
            if (Set(ref currentFolderModel, value))
            {
                OnPropertyChanged(nameof(CurrentFolder));
                Refresh(false);
            }
        }
    }

    public string CurrentFolder => CurrentFolderModel?.Path;

    public string CurrentProjectFullPath
    {
        get => currentProjectFullPath;
        set => Set(ref currentProjectFullPath, value);
    }

    /// <summary>The document focused in the host; it is selected when the list shows it.</summary>
    public string CurrentDocument
    {
        get => currentDocument;
        set
        {
            if (Set(ref currentDocument, value))
                SelectCurrentDocument();
        }
    }

    public bool HideProjectFilesNotInProject
    {
        get => hideProjectFilesNotInProject;
        set
        {
            if (Set(ref hideProjectFilesNotInProject, value))
                Refresh(false);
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

    public void InitFolders(IFoldersViewModel folders) => foldersViewModel = folders;

    public void BeginUpdate() => updateCount++;

    public void EndUpdate()
    {
        // Nested pairs count down. The deferred refresh runs only when the outermost EndUpdate
        // ends the batch and a refresh was asked for in the meantime; an extra EndUpdate at zero
        // does nothing.
        if (updateCount > 0 && --updateCount == 0 && refreshPending)
            Refresh(true);
    }

    /// <summary>Lists the current folder's files again; while updating, once the update ends.</summary>
    public void Refresh(bool forced)
    {
        if (updateCount > 0)
        {
            // Only a flag is kept, so several refresh requests during an update become one
            // rebuild.
            refreshPending = true;
            return;
        }
        refreshPending = false;
        // The path is kept rather than the object, because the rebuilt list holds new FileModel
        // objects.
        var selectedPath = SelectedFile?.FullName;
        FileItems.Clear();
        // Without a current folder model, the folders view's selection is used. No folder, or a
        // missing one, leaves the list empty.
        var folder = CurrentFolder ?? foldersViewModel?.SelectedFolder?.Path;
        if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
        {
            // Top level only, sorted without case.
            foreach (var fileName in Directory.EnumerateFiles(folder).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                // Hiding applies only when a project is known, and the project file itself is
                // always listed.
                if (HideProjectFilesNotInProject && !string.IsNullOrEmpty(CurrentProjectFullPath)
                    && !fileName.IsSameFile(CurrentProjectFullPath)
                    && !vcsProjectService.IsDocumentInProject(CurrentProjectFullPath, fileName))
                    continue;
                FileItems.Add(new FileModel { FullName = fileName, Path = folder });
            }
        }
        // A previous selection that is gone from disk, or none at all, sets SelectedFile to null;
        // the host's document, if it is listed, then takes the selection.
        SelectedFile = FileItems.FirstOrDefault(f => f.FullName.IsSameFile(selectedPath));
        SelectCurrentDocument();
    }

    public void ShowFreeDocumentFile(string fileName)
    {
        FileItems.Clear();
        // Shows only this one file and selects it, without checking the disk.
        FileItems.Add(new FileModel { FullName = fileName, Path = Path.GetDirectoryName(fileName) });
        SelectedFile = FileItems[0];
    }

    public bool CanCopyFiles() => SelectedFiles.Any();

    public void CopyFiles() => copyPasteService.Copy(SelectedFiles.Select(f => new CopyPasteItem(f.FullName, CopyPasteItemType.File)).ToList());

    /// <summary>
    /// Renaming needs exactly one selected file.
    /// </summary>
    public bool CanRenameFiles() => SelectedFiles.Count == 1;

    /// <summary>Opens the selected files in the host, each through the workspace manager.</summary>
    public void OpenObjects(StringBuilder args)
    {
        // Works on a snapshot of the selection and sends one open command per file.
        foreach (var file in SelectedFiles.ToList())
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenObject", "ObjectKind=FileName|FileName=" + file.FullName);
    }

    public void StatusChanged(string[] fileNames)
    {
        // Rebuilds only when a listed file is named; names are compared with IsSameFile.
        if (fileNames.Any(name => FileItems.Any(f => f.FullName.IsSameFile(name))))
            Refresh(true);
    }

    public void FilesDeleted(string[] fileNames)
    {
        // The matches are copied first because items are removed from FileItems inside the loop;
        // the disk is not listed again.
        foreach (var file in FileItems.Where(f => fileNames.Any(name => f.FullName.IsSameFile(name))).ToList())
        {
            FileItems.Remove(file);
            SelectedFiles.Remove(file);
            if (ReferenceEquals(file, SelectedFile))
                SelectedFile = null;
        }
    }

    private void SelectCurrentDocument()
    {
        // When nothing matches, the current selection is left as it is.
        var document = FileItems.FirstOrDefault(f => f.FullName.IsSameFile(CurrentDocument));
        if (document != null)
            SelectedFile = document;
    }
}
