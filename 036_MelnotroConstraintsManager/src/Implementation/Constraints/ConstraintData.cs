using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.Implementation.Constraints
{
    /// <summary>
    /// A constraint of the document: the rules that apply to one scope group. Adding or removing a
    /// rule raises RuleDataAdded or RuleDataRemoved, which the document follows in its rule maps.
    /// </summary>
    public class ConstraintData : IConstraintData
    {
        private readonly List<IRuleData> rules;

        public ConstraintData(IScopeGroupData scopeGroup, IEnumerable<IRuleData> rules)
        {
            Identity = Guid.NewGuid();
            ScopeGroup = scopeGroup;
            this.rules = rules.ToList();
        }

        public Guid Identity { get; }

        public IScopeGroupData ScopeGroup { get; }

        public string Name => ScopeGroup?.Name;

        public IReadOnlyList<IRuleData> Rules => rules;

        public event EventHandler<IRuleData> RuleDataAdded;
        public event EventHandler<IRuleData> RuleDataRemoved;

        public void AddRule(IRuleData ruleData)
        {
            rules.Add(ruleData);
            RuleDataAdded?.Invoke(this, ruleData);
        }

        public void RemoveRule(IRuleData ruleData)
        {
            if (rules.Remove(ruleData))
            {
                RuleDataRemoved?.Invoke(this, ruleData);
            }
        }

        public IEnumerable<IRuleData> FindRules(RuleType ruleType) => rules.Where(r => r.RuleType == ruleType);

        public override string ToString() => Name;
    }
}
