using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.System;

/// <summary>
/// Edits that follow are (IsSuspended) or are no longer part of building a view, not edits of the
/// user: the document does not count them as modifications until the matching resume.
/// </summary>
public class SuspendModificationMessage : IMessage
{
    public SuspendModificationMessage(object sender, bool isSuspended)
    {
        Sender = sender;
        IsSuspended = isSuspended;
    }

    public object Sender { get; }

    public bool IsSuspended { get; }
}
