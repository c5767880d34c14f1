/*
 * Immutable carrier for a binary scope change notification: the sender and rule data are set once
 * in the constructor and exposed through get-only properties.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.Messaging
{
    public class BinaryScopeChangeMessage : IBinaryScopeChangeMessage
    {
        public BinaryScopeChangeMessage(object sender, IRuleData ruleData)
        {
            Sender = sender;
            RuleData = ruleData;
        }

        public object Sender { get; }
        public IRuleData RuleData { get; }
    }
}
