/*
 * Immutable message carrying its sender plus a cell name string; both are set once in the
 * constructor.
 */
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.PCB.CollaborateMerge.Module.Messages;

internal class SelectedDifferenceChangedMessage : IMessage
{
    public SelectedDifferenceChangedMessage(object sender, string cellName)
    {
        Sender = sender;
        CellName = cellName;
    }
    
    public object Sender { get; }
    public string CellName { get; }
}
