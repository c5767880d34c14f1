/*
 * Message carrying a sender, a scope and a nullable rule type for invalidating a differential-pair
 * item; all three are set once in the constructor.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Electrical.DiffPair.Messages
{
    internal class InvalidateElectricalDiffPairItemMessage : IMessage
    {
        public InvalidateElectricalDiffPairItemMessage(object sender, IScopeData scope, RuleType? ruleType)
        {
            Sender = sender;
            Scope = scope;
            RuleType = ruleType;
        }

        public object Sender { get; }
        public IScopeData Scope { get; }
        public RuleType? RuleType { get; }
    }
}
