using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Electrical.PinPair.Messages;

/// <summary>
/// A pin pair row changed (its rules or members): the pin pairs grid is drawn anew.
/// </summary>
public class ElectricalPinPairChangedMessage : IMessage
{
    public ElectricalPinPairChangedMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
