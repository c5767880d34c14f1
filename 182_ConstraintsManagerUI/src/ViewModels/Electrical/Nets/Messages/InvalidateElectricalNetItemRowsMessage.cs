/*
 * Message that carries only its sender and asks for electrical net rows to be invalidated.
 */
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets.Messages;

public class InvalidateElectricalNetItemRowsMessage(object sender) : IMessage
{
    public object Sender { get;  } = sender;
}
