/*
 * Immutable message carrying only its sender; the message type itself says what changed.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.CollaborateMerge.Module.Messages;

internal class CollaborationInfoChangedMessage : IMessage
{
    public CollaborationInfoChangedMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
