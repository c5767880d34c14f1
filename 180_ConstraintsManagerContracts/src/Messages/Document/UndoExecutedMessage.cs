using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.Undo.Context;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// An undo or redo ran: the domain it changed and the context of the modification it replayed.
/// </summary>
public class UndoExecutedMessage : IMessage
{
    public UndoExecutedMessage(object sender, DataDomain domain, IModificationContext modificationContext)
    {
        Sender = sender;
        Domain = domain;
        ModificationContext = modificationContext;
    }

    public object Sender { get; }

    public DataDomain Domain { get; }

    public IModificationContext ModificationContext { get; }
}
