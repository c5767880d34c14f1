/*
 * Immutable message carrying only its sender; its type alone tells receivers the event.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.CollaborateMerge.Module.Messages;

internal class UpdateDocumentStateMessage : IMessage
{
    public UpdateDocumentStateMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
