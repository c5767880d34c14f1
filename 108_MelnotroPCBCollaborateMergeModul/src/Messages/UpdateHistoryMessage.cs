/*
 * Immutable message carrying only its sender; receivers react to its type alone.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.CollaborateMerge.Module.Messages;

internal class UpdateHistoryMessage : IMessage
{
    public UpdateHistoryMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
