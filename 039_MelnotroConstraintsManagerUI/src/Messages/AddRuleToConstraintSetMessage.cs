/*
 * Holds a rule's data, a constraint set and the sender as read-only values set once in the
 * constructor. It implements IMessage directly rather than deriving from MessageBase, so it keeps
 * its own Sender property.
 */
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class AddRuleToConstraintSetMessage : global::Infrastructure.Messaging.Interfaces.IMessage
    {
        public AddRuleToConstraintSetMessage(object sender, IRuleData ruleData, IConstraintData constraintSet)
        {
            Sender = sender;
            RuleData = ruleData;
            ConstraintSet = constraintSet;
        }

        public object Sender { get; }

        public IRuleData RuleData { get; }

        public IConstraintData ConstraintSet { get; }
    }
}
