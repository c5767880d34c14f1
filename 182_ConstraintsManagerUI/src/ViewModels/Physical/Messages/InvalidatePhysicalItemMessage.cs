/*
 * Message asking listeners to refresh physical items within a scope, optionally narrowed to one
 * rule type.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Scopes;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Physical.Messages
{
    public class InvalidatePhysicalItemMessage: IMessage
    {
        public InvalidatePhysicalItemMessage(object? sender, IScopeData scope, RuleType? ruleType)
        {
            Sender = sender;
            Scope = scope;
            RuleType = ruleType;
        }

        public object? Sender { get; }
        public IScopeData Scope { get; }
        /// <summary>
        /// This is nullable, so a message may carry no rule type. The sender may also be null.
        /// </summary>
        public RuleType? RuleType { get; }
    }
}
