/*
 * Backs the local history dialog: construction fills the given history view model once for the
 * focused document, and the close command only raises CloseDialog for the view to act on.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using RT_ClientServerInterface;

namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>The local history dialog: the history of the document focused when it opens.</summary>
public class LocalHistoryDialogViewModel : ILocalHistoryDialogViewModel
{
    public LocalHistoryDialogViewModel(ILocalHistoryViewModel localHistoryViewModel, IDXPWorkSpace workSpace)
    {
        LocalHistoryViewModel = localHistoryViewModel;
        CloseCommand = new RelayCommand<object>(_ => CloseDialog?.Invoke(this, EventArgs.Empty));
        // No workspace or no focused document gives a null path, and Refresh then leaves the list
        // empty.
        localHistoryViewModel.Refresh(workSpace?.DM_FocusedDocument()?.DM_FullPath());
    }

    public event EventHandler CloseDialog;

    public ILocalHistoryViewModel LocalHistoryViewModel { get; }

    public ICommand CloseCommand { get; }
}
