/*
 * Immutable message carrying only its sender; the type alone tells receivers what changed.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.CollaborateMerge.Module.Messages;

internal class LayerInfoChangedMessage : IMessage
{
    public LayerInfoChangedMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
