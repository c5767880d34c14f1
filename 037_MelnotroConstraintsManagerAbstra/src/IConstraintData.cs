using System;
using System.Collections.Generic;

namespace Melnotro.ConstraintsManager.Abstractions
{
    /// <summary>
    /// A constraint: the rules that apply to one scope group. Adding or removing a rule raises
    /// RuleDataAdded or RuleDataRemoved with the constraint as sender.
    /// </summary>
    public interface IConstraintData
    {
        Guid Identity { get; }
        IScopeGroupData ScopeGroup { get; }
        IReadOnlyList<IRuleData> Rules { get; }

        void AddRule(IRuleData ruleData);
        void RemoveRule(IRuleData ruleData);
        IEnumerable<IRuleData> FindRules(RuleType ruleType);

        event EventHandler<IRuleData> RuleDataAdded;
        event EventHandler<IRuleData> RuleDataRemoved;
    }
}
