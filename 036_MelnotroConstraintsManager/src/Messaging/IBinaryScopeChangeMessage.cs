/*
 * A message that carries the rule data it concerns, read through RuleData.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.ConstraintsManager.Messaging
{
    public interface IBinaryScopeChangeMessage : IMessage
    {
        public IRuleData RuleData { get; }
    }
}
