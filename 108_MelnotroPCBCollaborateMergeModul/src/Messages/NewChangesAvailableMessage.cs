/*
 * Immutable message carrying only its sender; receivers react to the message type itself.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.CollaborateMerge.Module.Messages;

internal class NewChangesAvailableMessage : IMessage
{
    public NewChangesAvailableMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
