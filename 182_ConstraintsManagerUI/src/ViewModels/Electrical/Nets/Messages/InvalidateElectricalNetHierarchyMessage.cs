/*
 * Message carrying an untyped sender and the row whose place in the hierarchy is to be
 * invalidated, both fixed at construction.
 */
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.UI.Models;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Electrical.Nets.Messages;

public class InvalidateElectricalNetHierarchyMessage(
    object sender,
    ElectricalNetsItemViewModel visualNode) : IMessage
{
   
    public object Sender { get;  } = sender;

    public ElectricalNetsItemViewModel VisualNode { get; } = visualNode;
}
