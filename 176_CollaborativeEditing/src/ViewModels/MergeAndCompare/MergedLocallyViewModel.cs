/*
 * Panel for ViewKind.MergedLocally that shows a description based on the change count and any
 * error text taken from the state parameters. It offers saving to the server and undoing the
 * merge, and the repository gates both: saving is disabled for a Custom connection, and undo
 * depends on the repository's CanUndoMerge.
 */
using System.Windows.Input;
using TeldeZa.Contracts;
using Melnotro.Controls.Wpf;
using CollaborativeEditing.Enums;
using CollaborativeEditing.Interfaces;
using CollaborativeEditing.Interfaces.Workspace;
using CollaborativeEditing.Models.Parameters;
using SR = CollaborativeEditing.Resources.Resources;

namespace CollaborativeEditing.ViewModels.MergeAndCompare;

internal class MergedLocallyViewModel : ChildItemViewModel
{
    public override ViewKind Kind => ViewKind.MergedLocally;

    private int amountOfChanges;

    private string errorMessages;

    public MergedLocallyViewModel(IRepository repository)
    {
        this.repository = repository;
    }

    private readonly IRepository repository;

    private ICommand saveToServerCommand;

    public ICommand SaveToServerCommand
    {
        get { return saveToServerCommand ??= new SimpleCommand(SaveToServer, CanSaveToServer); }
    }

    private ICommand undoMergeCommand;

    public ICommand UndoMergeCommand
    {
        get { return undoMergeCommand ??= new SimpleCommand(UndoMerge, CanUndoMerge); }
    }

    public bool IsMergeButtonVisible => CanUndoMerge();

    /// <summary>
    /// With a positive count the format string is filled with it, so 3 changes fill it with 3. A
    /// count of zero or less uses the generic text.
    /// </summary>
    public string Description => amountOfChanges > 0
        ? string.Format(SR.ViewModel_MergedChangesFormat, amountOfChanges)
        : SR.ViewModel_MergedChanges;

    public string Errors => errorMessages;

    private void SaveToServer()
    {
        repository.SaveToServer();
    }

    private bool CanSaveToServer()
    {
        return repository.ActiveWorkspaceConnectionType != WorkspaceConnectionType.Custom;
    }

    private void UndoMerge()
    {
        // The undo runs only after the user confirms. The analytics start and stop calls wrap the
        // repository call.
        if (MessageBox.ConfirmNoYes(SR.ViewModel_ConfirmUndoMergeQuestion, SR.ViewModel_ConfirmUndoMergeTitle))
        {
            AnalyticsMonitor.TrackFeatureStart("PCB.CollaborativeEditing", "UndoMerge");
            repository.UndoMerge();
            AnalyticsMonitor.TrackFeatureStop("PCB.CollaborativeEditing", "UndoMerge", true);
        }
    }

    private bool CanUndoMerge()
    {
        return repository.CanUndoMerge();
    }

    public override void OnMove(BaseStateParameters source)
    {
        // Only MergedLocallyStateParameters update the count and the errors; any other source
        // keeps the values from the previous visit.
        if (source is MergedLocallyStateParameters stateParameters)
        {
            amountOfChanges = stateParameters.ChangesCount;
            errorMessages = stateParameters.ErrorMessages;
        }

        base.OnMove(source);

        OnPropertyChanged(nameof(Description));
        OnPropertyChanged(nameof(Errors));
    }
}
