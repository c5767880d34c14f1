/*
 * Message that adds one rule-data item to the sender held by MessageBase; both are set at
 * construction and read-only afterwards.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.UI.Messages
{
    public class RemoveRuleDataMessage : MessageBase
    {
        public RemoveRuleDataMessage(object sender, IRuleData ruleData) : base(sender)
        {
            RuleData = ruleData;
        }

        public IRuleData RuleData { get; }
    }
}
