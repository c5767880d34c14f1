using ConstraintsManager.Contracts.DataModels.Constraints;
using ConstraintsManager.Contracts.DataModels.Scopes;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Clearances.Messages;

/// <summary>
/// Asks the clearance matrix to show the cell of a constraint's scope (its row) against a scope
/// (its column).
/// </summary>
public class ClearanceCellNavigationMessage : IMessage
{
    public ClearanceCellNavigationMessage(object sender, IClearanceConstraintData constraint, IScopeData toScope)
    {
        Sender = sender;
        Constraint = constraint;
        ToScope = toScope;
    }

    public object Sender { get; }

    public IClearanceConstraintData Constraint { get; }

    public IScopeData ToScope { get; }
}
