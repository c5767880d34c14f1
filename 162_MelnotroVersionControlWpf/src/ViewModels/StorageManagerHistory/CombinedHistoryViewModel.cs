/*
 * Shows the version timeline of one file and runs version actions on the current selection.
 * Refresh records the file in CurrentFileName, clears the list when the file changed or is
 * missing, and has combinedHistoryService fill HistoryItems in place. Document notifications and
 * RevisionsChanged calls trigger the same refill. Every command's Can-method checks
 * SelectedHistoryItems, and its Execute indexes into that collection on the strength of that
 * check. The isRefreshStarted flag keeps RevisionsChanged from refilling while Refresh is running.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using RT_ClientServerInterface;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;

namespace Melnotro.VersionControl.Wpf.ViewModels.StorageManagerHistory;

public class CombinedHistoryViewModel : NotifyPropertyChangedBase, ICombinedHistoryViewModel, IContextMenuHandler,
    INotificationHandler, ICombinedCommandProxyHandler
{
    /// <summary>
    /// Notification codes handled in HandleNotification; any other code is ignored.
    /// </summary>
    private const int DocumentClosedCode = 3;
    private const int DocumentFileSaveFirstCode = 10;
    private const int DocumentFileSaveSecondCode = 11;

    private readonly IClient client;
    private readonly ICombinedHistoryService combinedHistoryService;
    private readonly IFileSystemService fileSystemService;
    /// <summary>
    /// True only while Refresh runs; the finally block resets it even when Refresh throws.
    /// </summary>
    private bool isRefreshStarted;
    #region WPF Bindings
    public ICommand CompareCommand { get; }
    public ICommand OpenVersionCommand { get; }
    public ICommand LocalRevertCommand { get; }
    public ICommand DeleteVersionCommand { get; }
    public ICommand LabelVersionCommand { get; }
    #endregion // WPF Bindings
    private string timeLineForCaption = Properties.Resources.Caption_TimeLineFor;
    public string TimeLineForCaption
    {
        get => timeLineForCaption;
        set => Set(ref timeLineForCaption, value);
    }

    /// <summary>
    /// Filled in place by FillHistory and emptied by Clear; the selection collection is never
    /// cleared in this class.
    /// </summary>
    public ObservableCollection<ICombinedHistoryItemWrapper<HistoryItemBase>> HistoryItems { get; }= [];
    public ObservableCollection<ICombinedHistoryItemWrapper<HistoryItemBase>> SelectedHistoryItems { get; } = [];
    /// <summary>
    /// Read on each fill, so a change takes effect only at the next Refresh or RevisionsChanged.
    /// </summary>
    public bool ShowAutobackups { get; set; }
    public string CurrentFileName { get; private set; }

    public CombinedHistoryViewModel(IClient client, ICombinedHistoryService combinedHistoryService,
        IFileSystemService fileSystemService)
    {
        this.client = client;
        this.combinedHistoryService = combinedHistoryService;
        this.fileSystemService = fileSystemService;
        CompareCommand = new RelayCommand<bool?>(CompareCommandExecute, CanCompare);
        OpenVersionCommand = new RelayCommand<object>(OpenVersionCommandExecute, CanOpenVersion);
        LocalRevertCommand = new RelayCommand<object>(LocalRevertCommandExecute, CanLocalRevert);
        DeleteVersionCommand = new RelayCommand<object>(DeleteVersionCommandExecute, CanDeleteVersion);
        LabelVersionCommand = new RelayCommand<object>(LabelVersionCommandExecute, CanLabelVersion);
    }

    private bool CanLabelVersion(object obj) =>
        SingleHistoryItemSelectedOfType(HistoryType.Revision);

    private void LabelVersionCommandExecute(object obj)
    {
        // When labelling fails, the list is left as it is.
        if (!combinedHistoryService.TryLabelVersion(SelectedHistoryItems[0])) return;

        Refresh(CurrentFileName);
    }

    /// <summary>
    /// The Count check matters because All returns true on an empty collection.
    /// </summary>
    private bool CanDeleteVersion(object obj) => 
        SelectedHistoryItems.Count != 0 && 
        SelectedHistoryItems.All(x => x.HistoryType == HistoryType.Revision);

    private void DeleteVersionCommandExecute(object obj)
    {
        combinedHistoryService.DeleteVersion(SelectedHistoryItems);
        Refresh(CurrentFileName);
    }

    /// <summary>
    /// The inverted check allows exactly one selected item whose type is anything but HistoryFile.
    /// </summary>
    private bool CanLocalRevert(object obj) =>
        SingleHistoryItemSelectedOfType(HistoryType.HistoryFile, true);

    private void LocalRevertCommandExecute(object obj)
    {
        combinedHistoryService.LocalRevert(CurrentFileName, SelectedHistoryItems[0]);
    }

    private bool CanOpenVersion(object obj) =>
        SingleHistoryItemSelectedOfType(HistoryType.HistoryFile, true);

    private void OpenVersionCommandExecute(object obj)
    {
        // Guards the [0] index when Execute is invoked without a prior CanExecute check.
        if (SelectedHistoryItems.Count <= 0) return;

        combinedHistoryService.OpenVersion(CurrentFileName, SelectedHistoryItems[0]);
    }

    /// <summary>
    /// The parameter only affects Execute, where null is passed on as false.
    /// </summary>
    private bool CanCompare(bool? usePCBCopperDifference) => SelectedHistoryItems.Count == 2;

    private void CompareCommandExecute(bool? usePCBCopperDifference) =>
        combinedHistoryService.Compare(CurrentFileName, SelectedHistoryItems[0], SelectedHistoryItems[1],
            usePCBCopperDifference ?? false);
    public void ShowContexMenu(object sender, ExecutedRoutedEventArgs e)
    {
        client.GetGUIManager().ShowTreeAsPopup("MNStorageExplorer_HistoryMenu");
    }

    /// <summary>
    /// XOR with inverted flips the match. For one HistoryFile item and inverted true, true ^ true
    /// gives false. For one Revision item, false ^ true gives true. A count other than one always
    /// gives false.
    /// </summary>
    private bool SingleHistoryItemSelectedOfType(HistoryType type, bool inverted = false) =>
        SelectedHistoryItems.Count == 1 &&
        (SelectedHistoryItems.First().HistoryType == type) ^ inverted;

    #region INotificationHandler
    public void HandleNotification(INotification argNotification)
    {
        if (argNotification is IDocumentNotification notification)
        {
            var code = notification.GetCode();

            switch (code)
            {
                // A closed document refreshes with its own file name, which can switch
                // CurrentFileName to that file.
                case DocumentClosedCode:
                    Refresh(notification.GetServerDocument().GetFileName());
                    break;
                case DocumentFileSaveFirstCode:
                case DocumentFileSaveSecondCode:
                    // The saved document's name is compared with CurrentFileName case-sensitively,
                    // unlike the ignore-case check in Refresh.
                    if (notification.GetServerDocument().GetFileName().Equals(CurrentFileName))
                        Refresh(CurrentFileName);
                    break;
            }
        }
    }
    #endregion // INotificationHandler

    #region ICombinedHistoryView

    public void Refresh(string fileName)
    {
        isRefreshStarted = true;
        try
        {
            // A non-empty relative path returns with nothing changed. A null or empty name goes on
            // and becomes CurrentFileName.
            if (!System.IO.Path.IsPathRooted(fileName) && !string.IsNullOrEmpty(fileName)) return;

            var oldFileName = CurrentFileName;
            CurrentFileName = fileName;

            // Clears when the file is missing or the name differs ignoring case. For example,
            // "C:\A.sch" followed by "c:\a.sch" counts as the same file, so the items are kept and
            // refilled in place.
            if (!fileSystemService.IsFileExists(CurrentFileName) ||
                !string.Equals(oldFileName, CurrentFileName, StringComparison.OrdinalIgnoreCase))
            {
                Clear();
            }

            if (fileSystemService.IsFileExists(CurrentFileName))
            {
                combinedHistoryService.FillHistory(CurrentFileName, HistoryItems, ShowAutobackups);

                // The caption becomes the base text, a space and the name returned by GetFileName.
                TimeLineForCaption = Properties.Resources.Caption_TimeLineFor + " " +
                                     fileSystemService.GetFileName(CurrentFileName);
            }
            else
            {
                TimeLineForCaption = Properties.Resources.Caption_TimeLineFor;
            }
        }
        finally
        {
            isRefreshStarted = false;
        }
    }
    #endregion // ICombinedHistoryView
    #region ICombinedCommandProxyHandler
    public void RevisionsChanged(string[] fileNames)
    {
        // Skips refills while Refresh is running, which already fills the list.
        if (isRefreshStarted)
            return;

        // Only the current file is refilled, matched case-sensitively; other names in the array
        // are ignored.
        var fileName = fileNames.FirstOrDefault(x => x.Equals(CurrentFileName));
        if (!string.IsNullOrEmpty(fileName) && fileSystemService.IsFileExists(fileName))
        {
            combinedHistoryService.FillHistory(fileName, HistoryItems, ShowAutobackups);
        }
    }

    /// <summary>
    /// Only the items are emptied; CurrentFileName, the caption and the selection stay as they are.
    /// </summary>
    public void Clear()
    {
        HistoryItems.Clear();
    }
    #endregion // ICombinedCommandProxyHandler
}
