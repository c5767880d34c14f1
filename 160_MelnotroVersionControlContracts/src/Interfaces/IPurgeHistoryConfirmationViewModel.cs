/*
 * Dialog view model exposing the same read-only PurgeData property as
 * IPurgeHistoryConfirmationDialog.
 */
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IPurgeHistoryConfirmationViewModel: IDialogViewModel
    {
        PurgeHistoryData PurgeData { get; }
    }
}
