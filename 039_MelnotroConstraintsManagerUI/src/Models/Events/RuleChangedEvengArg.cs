/*
 * Event data holding one read-only BaseRule; same shape as RuleChangedEventArgs, but a distinct
 * type.
 */
using System;

using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class RuleChangedEvengArg : EventArgs
    {
        public RuleChangedEvengArg(BaseRule rule)
        {
            Rule = rule;
        }

        public BaseRule Rule { get; }
    }
}
