/*
 * Server dialog exposing one read-only PurgeHistoryData property, PurgeData.
 */
using Melnotro.VersionControl.Contracts.Interfaces.Dialogs;
using Melnotro.VersionControl.Contracts.Models;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IPurgeHistoryConfirmationDialog : IWpfServerDialog
    {
        PurgeHistoryData PurgeData { get; }
    }
}
