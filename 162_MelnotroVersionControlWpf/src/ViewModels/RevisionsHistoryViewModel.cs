/*
 * Holds one file's revisions in its version-control project for binding. Refresh clears both
 * lists, finds the project that holds the path and has the revisions service fill Revisions. The
 * project found is kept in currentProject and used by both commands, which stay disabled while it
 * is null; FocusProject can also set it from outside. The list is reloaded when RevisionsChanged
 * names the file or when a save notification arrives for it.
 */
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>
/// The revisions of one file in its version-control project: compare two selected revisions or
/// open one; the list is read again when the file is saved or its revisions change.
/// </summary>
public class RevisionsHistoryViewModel : NotifyPropertyChangedBase, IRevisionsHistoryViewModel
{
    private readonly IClient client;
    private readonly IRevisionsHistoryService revisionsHistoryService;
    private readonly IVcsProjectService vcsProjectService;
    private IVcsProject currentProject;
    private string currentFileName;

    public RevisionsHistoryViewModel(IClient client, IRevisionsHistoryService revisionsHistoryService, IVcsProjectService vcsProjectService)
    {
        this.client = client;
        this.revisionsHistoryService = revisionsHistoryService;
        this.vcsProjectService = vcsProjectService;
        // Compare takes the first two selected revisions in collection order; a null parameter
        // means usePcbCopper is false.
        CompareCommand = new RelayCommand<bool?>(usePcbCopper => revisionsHistoryService.Compare(currentProject, SelectedRevisions[0], SelectedRevisions[1], usePcbCopper ?? false),
            _ => currentProject != null && SelectedRevisions.Count == 2);
        OpenRevisionCommand = new RelayCommand<object>(_ => revisionsHistoryService.OpenRevision(currentProject, SelectedRevisions[0]),
            _ => currentProject != null && SelectedRevisions.Count == 1);
    }

    public ObservableCollection<RevisionsHistoryItem> Revisions { get; } = new();

    public ObservableCollection<RevisionsHistoryItem> SelectedRevisions { get; } = new();

    public ICommand CompareCommand { get; }

    public ICommand OpenRevisionCommand { get; }

    public string CurrentFileName
    {
        get => currentFileName;
        private set => Set(ref currentFileName, value);
    }

    /// <summary>Lists the file's revisions in the project that holds it; none outside version control.</summary>
    public void Refresh(string fullDocumentPath)
    {
        CurrentFileName = fullDocumentPath;
        SelectedRevisions.Clear();
        Revisions.Clear();
        // An empty path clears the lists but keeps the previous project.
        if (string.IsNullOrEmpty(fullDocumentPath))
            return;
        // When no project holds the path, the previous project, from an earlier Refresh or from
        // FocusProject, is used to fill the list.
        currentProject = vcsProjectService.GetVcsProjectFromPath(fullDocumentPath) ?? currentProject;
        if (currentProject != null)
            revisionsHistoryService.FillRevisions(currentProject, fullDocumentPath, Revisions);
    }

    /// <summary>
    /// Sets the project only; the lists are not reloaded until the next Refresh.
    /// </summary>
    public void FocusProject(IVcsProject vcsProject) => currentProject = vcsProject;

    public void RevisionsChanged(string[] fileNames)
    {
        if (fileNames.Any(f => string.Equals(f, CurrentFileName, StringComparison.OrdinalIgnoreCase)))
            Refresh(CurrentFileName);
    }

    public void ShowContexMenu(object sender, ExecutedRoutedEventArgs e)
    {
        // The context menu is the GUI manager's named tree shown as a popup; the sender and event
        // arguments are not used.
        client.GetGUIManager().ShowTreeAsPopup("MNStorageExplorer_HistoryMenu");
    }

    public void HandleNotification([In, MarshalAs(UnmanagedType.Interface)] INotification argNotification)
    {
        // Only a document-saved notification whose server document has the current file name,
        // compared ignoring case, reloads the list; every other notification is ignored.
        if (argNotification is IDocumentNotification notification && notification.GetCode() == RT_ClientServerInterface.Consts.cDocumentSaved
            && string.Equals(notification.GetServerDocument()?.GetFileName(), CurrentFileName, StringComparison.OrdinalIgnoreCase))
        {
            Refresh(CurrentFileName);
        }
    }
}
