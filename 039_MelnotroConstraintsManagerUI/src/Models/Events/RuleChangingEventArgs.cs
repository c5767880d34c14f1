/*
 * Extends PropertyChangingEventArgsEx, passing the PropertyChange to the base and adding the
 * affected BaseRule as a read-only property.
 */
using Melnotro.ConstraintsManager.Infrastructure.EventArgs;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class RuleChangingEventArgs : PropertyChangingEventArgsEx
    {
        public RuleChangingEventArgs(BaseRule rule, PropertyChange change) : base(change)
        {
            Rule = rule;
        }

        public BaseRule Rule { get; }
    }
}
