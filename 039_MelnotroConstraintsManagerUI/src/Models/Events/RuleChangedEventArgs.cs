/*
 * Event data holding a single BaseRule, set by the constructor and exposed read-only through Rule.
 */
using System;

using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Models.Events
{
    public class RuleChangedEventArgs : EventArgs
    {
        public RuleChangedEventArgs(BaseRule rule)
        {
            Rule = rule;
        }

        public BaseRule Rule { get; }
    }
}
