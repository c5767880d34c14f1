/*
 * Backs one dialog used to add, commit or update. It walks every file under each project folder,
 * skips the .git and .svn folders, optionally drops files the project does not hold, and builds a
 * ProjectFile with a status and a first check mark for each file. Setting Projects, DialogType,
 * HideProjectFilesNotInProject or SelectedFilesList rebuilds the whole list.
 * AlwaysSelectConflictedFiles is read only during a rebuild, so it must be set before whatever
 * triggers the last one. Each check change raises IsCommitAvailable, which drives CanAccept, and
 * Accept saves a non-blank comment to the history.
 */
using System.Collections.ObjectModel;
using Melnotro.VersionControl.Contracts.Interfaces.History;
using Melnotro.VersionControl.Contracts.Models.Helpers;
using Melnotro.VersionControl.Contracts.Models.History;
using RT_ClientServerInterface;
using RT_VCSFileNames;
using RT_VcsInterfaces;
using IVcsProjectInfo = Melnotro.VersionControl.Contracts.Interfaces.Models.IVcsProjectInfo;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>
/// The add, commit and update dialogs: the files under the project folders with their status,
/// those to act on checked (all files to add or update; to commit the changed ones, or the ones
/// the caller names), the comment and the keep-checked-out and push choices.
/// </summary>
public class AddProjectToVcsViewModel : DialogViewModelBase, IAddProjectToVcsViewModel
{
    /// <summary>
    /// Key under which comments are stored and read in the history service; Accept and
    /// CommentHistory use the same key.
    /// </summary>
    private const string CommentHistoryKey = "CommitForm";

    /// <summary>A conflicted file is checked only when the caller asks for it (AlwaysSelectConflictedFiles).</summary>
    private static readonly TVCSStatus[] ChangedStatuses =
    {
        TVCSStatus.vcsNew, TVCSStatus.vcsAdded, TVCSStatus.vcsModified, TVCSStatus.vcsMissing,
        TVCSStatus.vcsMergedLocally, TVCSStatus.vcsRenamed, TVCSStatus.vcsDeleted
    };

    /// <summary>
    /// Either status marks a file as conflicted, which leaves it unchecked in a commit unless
    /// conflicts are asked for.
    /// </summary>
    private static readonly TVCSStatus[] ConflictStatuses = { TVCSStatus.vcsConflict, TVCSStatus.vcsInLocalConflict };

    private readonly IVcsProjectService vcsProjectService;
    private readonly IVcsFileNamesFactory fileNamesFactory;
    private readonly ICommentHistoryService commentHistoryService;
    /// <summary>
    /// Never null, because the Projects setter replaces null with an empty array; ReloadFiles can
    /// therefore loop without checks.
    /// </summary>
    private IReadOnlyCollection<IVcsProjectInfo> projects = Array.Empty<IVcsProjectInfo>();
    /// <summary>
    /// Null means the dialog kind chooses the checks. A list, even an empty one, checks exactly the
    /// files it names.
    /// </summary>
    private IEnumerable<string> selectedFilesList;
    /// <summary>
    /// Each new file, and each file present when SetDuplicatedProjectFiles runs, is compared
    /// against this list with IsSameFile.
    /// </summary>
    private List<string> duplicatedProjectFiles = new();
    private bool hideProjectFilesNotInProject;
    private bool isKeepCheckedOut;
    private string comment;
    private bool isShowCommentSection;
    private bool isShowCheckOutSection;
    private bool isPushAvailable;
    private bool isExternalRepoStructureWarningVisible;
    private DialogType dialogType;

    public AddProjectToVcsViewModel(IVcsProjectService vcsProjectService, IVcsFileNamesFactory fileNamesFactory,
        ICommentHistoryService commentHistoryService)
    {
        this.vcsProjectService = vcsProjectService;
        this.fileNamesFactory = fileNamesFactory;
        this.commentHistoryService = commentHistoryService;
    }

    /// <summary>A file of the dialog's list.</summary>
    public class ProjectFile : NotifyPropertyChangedBase
    {
        private bool isChecked;

        public string FullName { get; set; }

        public string Status { get; set; }

        public bool IsConflicted { get; set; }

        /// <summary>Another project folder holds a file of the same name.</summary>
        public bool IsDuplicated { get; set; }

        public bool IsChecked
        {
            get => isChecked;
            set => Set(ref isChecked, value);
        }
    }

    public ObservableCollection<ProjectFile> Files { get; } = new();

    public IReadOnlyCollection<IVcsProjectInfo> Projects
    {
        get => projects;
        set
        {
            projects = value ?? Array.Empty<IVcsProjectInfo>();
            OnPropertyChanged();
            ReloadFiles();
        }
    }

    public string ProjectFullPath { get; set; }

    public DialogType DialogType
    {
        get => dialogType;
        set
        {
            // A rebuild recomputes the check marks, so switching to Commit unchecks the files that
            // are unchanged.
            if (Set(ref dialogType, value))
                ReloadFiles();
        }
    }

    public bool HideProjectFilesNotInProject
    {
        get => hideProjectFilesNotInProject;
        set
        {
            if (Set(ref hideProjectFilesNotInProject, value))
                ReloadFiles();
        }
    }

    /// <summary>The files to check; null checks them by the dialog's kind.</summary>
    public IEnumerable<string> SelectedFilesList
    {
        get => selectedFilesList;
        set
        {
            // The list is copied so that later changes to the caller's sequence do not alter the
            // check marks, and a lazy query runs only once.
            selectedFilesList = value?.ToList();
            ReloadFiles();
        }
    }

    public bool AlwaysSelectConflictedFiles { get; set; }

    public bool IsKeepCheckedOut
    {
        get => isKeepCheckedOut;
        set => Set(ref isKeepCheckedOut, value);
    }

    public string Comment
    {
        get => comment;
        set => Set(ref comment, value);
    }

    /// <summary>
    /// Newest first by ID; a new list is built each time this is read.
    /// </summary>
    public IEnumerable<ICommentHistoryItem> CommentHistory => commentHistoryService.GetAll(CommentHistoryKey).OrderByDescending(x => x.ID).ToList();

    public bool IsShowCommentSection
    {
        get => isShowCommentSection;
        set => Set(ref isShowCommentSection, value);
    }

    public bool IsShowCheckOutSection
    {
        get => isShowCheckOutSection;
        set => Set(ref isShowCheckOutSection, value);
    }

    public bool IsPushAvailable
    {
        get => isPushAvailable;
        set => Set(ref isPushAvailable, value);
    }

    /// <summary>Something is checked to act on.</summary>
    public bool IsCommitAvailable => Files.Any(f => f.IsChecked);

    public bool IsTasksSupported => vcsProjectService.IsTasksSupported();

    public bool IsSaveToServerDialog { get; set; }

    public IExternalFiles ExternalFiles { get; private set; }

    public bool IsExternalRepoStructureWarningVisible
    {
        get => isExternalRepoStructureWarningVisible;
        private set => Set(ref isExternalRepoStructureWarningVisible, value);
    }

    /// <summary>
    /// Only the checked files become the result, in list order.
    /// </summary>
    public IVcsFileNames GetSelectedFiles() => fileNamesFactory.CreateFromFileNames(Files.Where(f => f.IsChecked).Select(f => f.FullName));

    public void SetExternalFiles(IExternalFiles externalFiles) => ExternalFiles = externalFiles;

    public void SetDuplicatedProjectFiles(IEnumerable<string> duplicatedProjectFiles)
    {
        // Also updates the files already listed, so it can be called after the list is built. A
        // null argument clears every duplicate mark.
        this.duplicatedProjectFiles = duplicatedProjectFiles?.ToList() ?? new List<string>();
        foreach (var file in Files)
            file.IsDuplicated = this.duplicatedProjectFiles.Any(d => d.IsSameFile(file.FullName));
    }

    public void SetExternalRepoStructureWarningVisibility(bool isVisible) => IsExternalRepoStructureWarningVisible = isVisible;

    protected override bool CanAccept() => IsCommitAvailable;

    protected override void Accept()
    {
        // The comment is kept only when the comment section was shown and the text is not just
        // whitespace; the dialog is accepted either way.
        if (IsShowCommentSection && !string.IsNullOrWhiteSpace(Comment))
            commentHistoryService.Save(new CommentHistoryItem(Comment), CommentHistoryKey);
        base.Accept();
    }

    public void Dispose() => Files.Clear();

    private void ReloadFiles()
    {
        // Clearing first means every rebuild drops the user's own check changes and applies the
        // rules again.
        Files.Clear();
        foreach (var project in projects)
        {
            // A project with no folder, or with a missing one, adds nothing and does not throw.
            if (string.IsNullOrEmpty(project.ProjectFolder) || !Directory.Exists(project.ProjectFolder))
                continue;
            // Recursive and sorted without case within each project, while projects keep their
            // order in Projects. A file under two listed project folders appears twice.
            foreach (var fileName in Directory.EnumerateFiles(project.ProjectFolder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                if (IsInRepositoryFolder(project.ProjectFolder, fileName))
                    continue;
                // The project file itself always stays. Other files stay only when the project
                // service reports them as documents of that project.
                if (HideProjectFilesNotInProject && !fileName.IsSameFile(project.ProjectFullPath)
                    && !vcsProjectService.IsDocumentInProject(project.ProjectFullPath, fileName))
                    continue;
                Files.Add(CreateFile(fileName));
            }
        }
        // Raised once after the rebuild, because the new files no longer match the previous value.
        OnPropertyChanged(nameof(IsCommitAvailable));
    }

    private ProjectFile CreateFile(string fileName)
    {
        // Each listed status is tested against this value with ContainsValue.
        var status = vcsProjectService.GetFileStatusForFileInCurrentProject(fileName);
        var file = new ProjectFile
        {
            FullName = fileName,
            Status = vcsProjectService.GetFileStatusStringInCurrentProject(fileName),
            IsConflicted = ConflictStatuses.Any(status.ContainsValue),
            IsDuplicated = duplicatedProjectFiles.Any(d => d.IsSameFile(fileName)),
        };
        // A caller's list wins. Otherwise the add and update dialogs check every file, and a
        // commit checks a file that holds any changed status but no conflict; for example, a
        // modified file that is also conflicted stays unchecked here.
        file.IsChecked = selectedFilesList != null
            ? selectedFilesList.Any(s => s.IsSameFile(fileName))
            : DialogType != DialogType.Commit || (ChangedStatuses.Any(status.ContainsValue) && !file.IsConflicted);
        // Applied after either rule, so with AlwaysSelectConflictedFiles set, a conflicted file is
        // checked even when the caller's list leaves it out.
        file.IsChecked |= AlwaysSelectConflictedFiles && file.IsConflicted;
        // Every check change recomputes IsCommitAvailable, so CanAccept follows what the user
        // ticks.
        file.PropertyChanged += (s, e) => OnPropertyChanged(nameof(IsCommitAvailable));
        return file;
    }

    /// <summary>The version-control systems' own folders (.git, .svn) below the project folder.</summary>
    private static bool IsInRepositoryFolder(string projectFolder, string fileName)
    {
        // Assumes fileName starts with projectFolder, which holds for paths that EnumerateFiles
        // returns for that folder. For example, C:\P\.git\HEAD gives .git\HEAD, whose first part
        // matches.
        var relative = fileName.Substring(projectFolder.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        return relative.Split(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
            .Any(part => part.Equals(".git", StringComparison.OrdinalIgnoreCase) || part.Equals(".svn", StringComparison.OrdinalIgnoreCase));
    }
}
