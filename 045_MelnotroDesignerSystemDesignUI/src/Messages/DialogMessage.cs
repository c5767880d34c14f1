/*
 * Implements IMessage to carry a DialogMessageType and an optional sender; the one-argument
 * constructor leaves Sender null.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Designer.SystemDesign.UI.Messages;

public class DialogMessage : IMessage
{
    public DialogMessage(DialogMessageType messageType) :
        this(null, messageType)
    {
    }

    public DialogMessage(object sender, DialogMessageType messageType)
    {
        Sender = sender;
        MessageType = messageType;
    }

    public DialogMessageType MessageType { get; }
    public object Sender { get; }
}
