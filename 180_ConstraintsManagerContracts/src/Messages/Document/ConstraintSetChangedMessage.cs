using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.ConstraintSets;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.Contracts.Messages.Document;

/// <summary>
/// A constraint set of a domain was edited, assigned or detached.
/// </summary>
public class ConstraintSetChangedMessage : IMessage
{
    public ConstraintSetChangedMessage(object sender, DataDomain domain, IConstraintSetData constraintSet)
    {
        Sender = sender;
        Domain = domain;
        ConstraintSet = constraintSet;
    }

    public object Sender { get; }

    public DataDomain Domain { get; }

    public IConstraintSetData ConstraintSet { get; }
}
