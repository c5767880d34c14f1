using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.ConstraintsManager.Abstractions;

namespace Melnotro.ConstraintsManager.Implementation.Constraints
{
    /// <summary>
    /// The placeholder constraint of an empty row in the editors: no scope group and no rules.
    /// </summary>
    public class EmptyConstraintData : IConstraintData
    {
        public Guid Identity { get; } = Guid.Empty;
        public IScopeGroupData ScopeGroup => null;
        public IReadOnlyList<IRuleData> Rules { get; } = new IRuleData[0];

        public event EventHandler<IRuleData> RuleDataAdded { add { } remove { } }
        public event EventHandler<IRuleData> RuleDataRemoved { add { } remove { } }

        public void AddRule(IRuleData ruleData)
        {
        }

        public void RemoveRule(IRuleData ruleData)
        {
        }

        public IEnumerable<IRuleData> FindRules(RuleType ruleType) => Enumerable.Empty<IRuleData>();
    }
}
