/*
 * Base for parts owned by a rule. It keeps a fixed reference to the owning BaseRuleData, reports a
 * change when any tracked model state has changed, and offers a setter helper that writes only
 * values that differ.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Implementation.State;
using Melnotro.ConstraintsManager.Infrastructure.Attributes;

namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public abstract class RuleChildData : RuleState<RuleChildData>
    {
        protected RuleChildData(BaseRuleData ruleData)
        {
            Rule = ruleData;
        }

        protected RuleChildData(BaseRuleData ruleData, RuleChildData source) : base(source)
        {
            Rule = ruleData;
        }

        public BaseRuleData Rule { get; }

        /// <summary>
        /// This is false when ModelStates is empty.
        /// </summary>
        public virtual bool IsChanged => ModelStates.Any(x => x.Value.IsChanged);

        /// <summary>
        /// Uses the default equality comparer, so an equal value leaves the field untouched; the
        /// helper does nothing beyond the write.
        /// </summary>
        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
            }
        }
    }
}
