using ConstraintsManager.Contracts.DataModels.Scopes;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Clearances.Messages;

/// <summary>
/// A scope was added to the clearances (its constraint is the sender).
/// </summary>
public class AddedScopeMessage : IMessage
{
    public AddedScopeMessage(object sender, IScopeData scope)
    {
        Sender = sender;
        Scope = scope;
    }

    public object Sender { get; }

    public IScopeData Scope { get; }
}
