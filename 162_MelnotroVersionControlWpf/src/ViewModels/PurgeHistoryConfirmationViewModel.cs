/*
 * Keeps the dialog's purge choice inside one PurgeHistoryData, starting at PurgeType.All; the
 * PurgeType property reads and writes it there.
 */
namespace Melnotro.VersionControl.Wpf.ViewModels;

/// <summary>Which local history the purge removes (all of it by default).</summary>
public class PurgeHistoryConfirmationViewModel : DialogViewModelBase, IPurgeHistoryConfirmationViewModel
{
    public PurgeHistoryData PurgeData { get; } = new PurgeHistoryData { PurgeType = PurgeType.All };

    public PurgeType PurgeType
    {
        get => PurgeData.PurgeType;
        set
        {
            // Only a real change is stored and notified.
            if (PurgeData.PurgeType != value)
            {
                PurgeData.PurgeType = value;
                OnPropertyChanged();
            }
        }
    }
}
