/*
 * Adds the rule's integer routing priority to the base rule properties; no converter is given, so
 * the number is compared and shown as it is.
 */
using System;
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleRoutingPriorityComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_RoutingPriorityRule
    {
        public PcbRuleRoutingPriorityComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleRoutingPriority";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            this.RegisterProperty<int>("RoutingPriority",
                obj => obj.GetState_RoutingPriority());
        }
    }
}
