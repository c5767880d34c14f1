using System;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>The local history dialog: the local history of the file it was opened for.</summary>
    public interface ILocalHistoryDialogViewModel
    {
        ILocalHistoryViewModel LocalHistoryViewModel { get; }
        event EventHandler CloseDialog;
    }
}
