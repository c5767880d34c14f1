/*
 * Message naming the row whose constraint cells are to be invalidated; the typed Sender also
 * serves as the IMessage sender.
 */
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets.Messages;

public class InvalidateElectricalNetConstraintCellsMessage(ElectricalNetsItemViewModel sender) : IMessage
{
    public ElectricalNetsItemViewModel Sender { get; } = sender;

    object IMessage.Sender => Sender;
}
