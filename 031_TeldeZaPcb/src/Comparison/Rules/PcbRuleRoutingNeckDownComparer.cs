/*
 * Registers the neck-down rule's maximum length, formatted per layer through the shared
 * width-by-layer helper.
 */
using System;
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleRoutingNeckDownComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_RoutingNeckDownRule
    {
        public PcbRuleRoutingNeckDownComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleRoutingNeckDown";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // Both strings come from the same per-layer MaxLength getter. Only the final flag
            // differs: true for the compared value, false for the metadata.
            this.RegisterProperty<string>("NeckDownMaxLength",
                obj => GetWidthByLayerAsString(obj.GetState_Board(), (l) => obj.GetState_MaxLength().GetData(l), true),
                getPropertyMetadataFunc: obj => GetWidthByLayerAsString(obj.GetState_Board(), (l) => obj.GetState_MaxLength().GetData(l), false));
        }
    }
}
