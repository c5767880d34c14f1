using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Clearances.Messages;

/// <summary>
/// The value of the current clearance cell changed: the cell is to be drawn anew.
/// </summary>
public class InvalidateCurrentCellMessage : IMessage
{
    public InvalidateCurrentCellMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
