/*
 * Immutable message carrying only its sender; receivers learn the event from its type.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.CollaborateMerge.Module.Messages;

internal class SelectedChangesAppliedMessage : IMessage
{
    public SelectedChangesAppliedMessage(object sender)
    {
        Sender = sender;
    }

    public object Sender { get; }
}
