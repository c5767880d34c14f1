/*
 * Immutable message carrying a sender, a target ViewModelKind and an untyped payload; receivers
 * must cast Data to whatever the target view expects.
 */
using Melnotro.PCB.CollaborateMerge.Module.Models;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.CollaborateMerge.Module.Messages;

internal class ChangeViewMessage : IMessage
{
    public ChangeViewMessage(object sender, ViewModelKind viewModelKind, object data)
    {
        Sender = sender;
        ViewModelKind = viewModelKind;
        Data = data;
    }

    public object Sender { get; }
    public ViewModelKind ViewModelKind { get; }
    public object Data { get; }
}
