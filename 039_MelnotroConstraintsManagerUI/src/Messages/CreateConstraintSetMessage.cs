/*
 * Carries a ScopeGroupType, rule data and the sender for creating a constraint set. Unlike the
 * other properties, AvailableGroupTypes can be set after construction, and the constructor leaves
 * it null.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class CreateConstraintSetMessage : global::Infrastructure.Messaging.Interfaces.IMessage
    {
        public CreateConstraintSetMessage(object sender, ScopeGroupType groupType, IRuleData ruleData)
        {
            Sender = sender;
            RuleData = ruleData;
            GroupType = groupType;
        }

        public object Sender { get; }

        public ScopeGroupType GroupType { get; }

        public ScopeGroupType[] AvailableGroupTypes { get; set; }

        public IRuleData RuleData { get; }
    }
}
