/*
 * Adds the rule's maximum signal base value as a double, compared with no converter or custom
 * comparer.
 */
using System;
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleSignalBaseValueComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_RuleMaxSignalBaseValue
    {
        public PcbRuleSignalBaseValueComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleSignalBaseValue";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // Unlike the stimulus times, this double uses the default comparison, so any bit-level
            // change counts as a difference.
            this.RegisterProperty<double>("Maximum",
                obj => obj.GetState_Maximum());
        }
    }
}
