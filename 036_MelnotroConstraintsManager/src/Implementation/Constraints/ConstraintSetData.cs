using System;
using System.Collections.Generic;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;

namespace Melnotro.ConstraintsManager.Implementation.Constraints
{
    /// <summary>
    /// A named constraint set: a constraint with who introduced it, when, and a description. The
    /// default set is the one whose scope group is the default group.
    /// </summary>
    public class ConstraintSetData : ConstraintData, IConstraintSetData
    {
        public ConstraintSetData(IScopeGroupData scopeGroup, IEnumerable<IRuleData> rules)
            : base(scopeGroup, rules)
        {
        }

        public new string Name { get; set; }
        public string IntroducedBy { get; set; }
        public string Description { get; set; }
        public DateTime Date { get; set; }
        public bool IsDefault => ScopeGroup?.IsDefault == true;
        public bool Used { get; set; }

        public override string ToString() => Name;
    }
}
