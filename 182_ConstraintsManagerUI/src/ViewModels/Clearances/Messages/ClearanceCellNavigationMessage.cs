using ConstraintsManager.Contracts.DataModels.Scopes;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Clearances.Messages;

/// <summary>
/// Asks the clearance matrix to show the cell of a pair of scopes (row scope, column scope).
/// </summary>
public class ClearanceCellNavigationMessage : IMessage
{
    public ClearanceCellNavigationMessage(object sender, IScopeData fromScope, IScopeData toScope)
    {
        Sender = sender;
        FromScope = fromScope;
        ToScope = toScope;
    }

    public object Sender { get; }

    public IScopeData FromScope { get; }

    public IScopeData ToScope { get; }
}
