/*
 * Adds one flag to the base rule properties: whether the short-circuit constraint allows shorts.
 */
using System;
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleShortCircuitComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_ShortCircuitConstraint
    {
        public PcbRuleShortCircuitComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleShortCircuit";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // A change from disallowed to allowed shows up here as a single bool difference.
            this.RegisterProperty<bool>("AllowShortCircuit",
                obj => obj.GetState_Allowed());
        }
    }
}
