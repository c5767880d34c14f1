using System;
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// The rule of a kind that applies to one primitive, as the host's rule tools find it.
    /// </summary>
    internal static class RuleUtils
    {
        private static readonly Lazy<DatamodelCompatibility_intf.IRuleTools> RuleToolsLazy = new(() => EntryPoint.Instance.GetTools().RuleTools(), true);

        public static Rule GetUnaryRuleForPrimitive(Primitive aPrimitive, TRuleKind aRuleKind)
        {
            var rule = RuleToolsLazy.Value.GetUnaryRuleForPrimitive(aPrimitive?.Implementation, aRuleKind);
            return rule == null ? null : (Rule)rule.GetOrCreateManagedWrapper();
        }
    }
}
