/*
 * Immutable message carrying only its sender; its type alone identifies the request.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.CollaborateMerge.Module.Messages;

internal class ResetViewStateMessage : IMessage
{
    public ResetViewStateMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
