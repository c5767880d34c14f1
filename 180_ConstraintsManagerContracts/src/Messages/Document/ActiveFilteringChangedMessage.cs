using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// A view's filtering was switched on or off; the summary is the text shown while it is on.
/// </summary>
public class ActiveFilteringChangedMessage : IMessage
{
    public ActiveFilteringChangedMessage(object sender, bool isFilteringActive, string filteringSummary)
    {
        Sender = sender;
        IsFilteringActive = isFilteringActive;
        FilteringSummary = filteringSummary;
    }

    public object Sender { get; }

    public bool IsFilteringActive { get; }

    public string FilteringSummary { get; }
}
