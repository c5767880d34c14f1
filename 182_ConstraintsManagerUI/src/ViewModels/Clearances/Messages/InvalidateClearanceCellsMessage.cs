using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels.Scopes;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Clearances.Messages;

/// <summary>
/// The clearance cells of some scopes changed (of every scope when none is named): they are to be
/// built anew.
/// </summary>
public class InvalidateClearanceCellsMessage : IMessage
{
    public InvalidateClearanceCellsMessage(object sender)
        : this(sender, Enumerable.Empty<IScopeData>())
    {
    }

    public InvalidateClearanceCellsMessage(object sender, IScopeData scope)
        : this(sender, new[] { scope })
    {
    }

    public InvalidateClearanceCellsMessage(object sender, IEnumerable<IScopeData> scopes)
    {
        Sender = sender;
        Scopes = scopes.ToList();
    }

    public object Sender { get; }

    public IReadOnlyList<IScopeData> Scopes { get; }

    public bool IsForAllScopes => Scopes.Count == 0;
}
