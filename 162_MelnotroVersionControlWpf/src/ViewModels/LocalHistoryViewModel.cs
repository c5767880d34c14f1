/*
 * Holds one file's local history for binding. Refresh records the file name, empties both lists
 * and reloads items from the history service. Every command acts on SelectedHistoryItems, which
 * the view fills, and each command's can-execute test checks how many items are selected, so only
 * actions that fit the selection are enabled. Revert, delete and a successful label reload the
 * list afterwards, as does RevisionsChanged when it names the current file.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>
/// The local history of one file (its kept versions, and its auto-backups when shown) and the
/// version commands on the selected ones: compare two, open, revert to, label or delete.
/// </summary>
public class LocalHistoryViewModel : NotifyPropertyChangedBase, ILocalHistoryViewModel
{
    private readonly ILocalHistoryService localHistoryService;
    private string currentFileName;
    private bool asDialog;

    public LocalHistoryViewModel(ILocalHistoryService localHistoryService)
    {
        this.localHistoryService = localHistoryService;
        // Compare uses the first two selected items in their order in the collection; a null
        // parameter means usePcbCopper is false.
        CompareCommand = new RelayCommand<bool?>(usePcbCopper => localHistoryService.Compare(CurrentFileName, SelectedHistoryItems[0], SelectedHistoryItems[1], usePcbCopper ?? false),
            _ => SelectedHistoryItems.Count == 2);
        OpenVersionCommand = new RelayCommand<object>(_ => localHistoryService.OpenVersion(CurrentFileName, SelectedHistoryItems[0]), _ => SelectedHistoryItems.Count == 1);
        LocalRevertCommand = new RelayCommand<object>(_ => Revert(), _ => SelectedHistoryItems.Count == 1);
        // Delete alone accepts any number of selected items, and sends them all in one call.
        DeleteVersionCommand = new RelayCommand<object>(_ => Delete(), _ => SelectedHistoryItems.Count > 0);
        LabelVersionCommand = new RelayCommand<object>(_ => Label(), _ => SelectedHistoryItems.Count == 1);
    }

    public ObservableCollection<LocalHistoryItem> HistoryItems { get; } = new();

    public ObservableCollection<LocalHistoryItem> SelectedHistoryItems { get; } = new();

    public ICommand CompareCommand { get; }

    public ICommand OpenVersionCommand { get; }

    public ICommand LocalRevertCommand { get; }

    public ICommand DeleteVersionCommand { get; }

    public ICommand LabelVersionCommand { get; }

    public bool ShowAutobackups { get; set; }

    public string CurrentFileName
    {
        get => currentFileName;
        private set => Set(ref currentFileName, value);
    }

    public bool AsDialog
    {
        get => asDialog;
        set => Set(ref asDialog, value);
    }

    /// <summary>Lists the file's history; a file that does not exist has none.</summary>
    public void Refresh(string fileName)
    {
        // The name is stored even when the file is missing, so RevisionsChanged can still match it
        // later and reload once the file exists.
        CurrentFileName = fileName;
        Clear();
        if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            return;
        foreach (var item in localHistoryService.GetHistory(fileName, ShowAutobackups))
            HistoryItems.Add(item);
    }

    public void RevisionsChanged(string[] fileNames)
    {
        // Names match ignoring case, so "A.txt" and "a.TXT" both cause a reload.
        if (fileNames.Any(f => string.Equals(f, CurrentFileName, StringComparison.OrdinalIgnoreCase)))
            Refresh(CurrentFileName);
    }

    public void Clear()
    {
        // The selection is emptied together with the list, so no item stays selected after it is
        // no longer shown.
        SelectedHistoryItems.Clear();
        HistoryItems.Clear();
    }

    private void Revert()
    {
        localHistoryService.Revert(CurrentFileName, SelectedHistoryItems[0]);
        Refresh(CurrentFileName);
    }

    private void Delete()
    {
        localHistoryService.DeleteVersions(SelectedHistoryItems.ToList());
        Refresh(CurrentFileName);
    }

    private void Label()
    {
        // The list is reloaded only when the service reports that the label was set; a false
        // result leaves the list and the selection as they are.
        if (localHistoryService.TryLabelVersion(SelectedHistoryItems[0]))
            Refresh(CurrentFileName);
    }
}
