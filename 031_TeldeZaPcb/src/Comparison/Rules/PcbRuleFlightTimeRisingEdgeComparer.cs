/*
 * Mirrors the falling-edge comparer for rising-edge rules by adding the maximum flight time as a
 * double shown in seconds.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleFlightTimeRisingEdgeComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_RuleFlightTime_RisingEdge
    {
        public PcbRuleFlightTimeRisingEdgeComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

        protected override string GetKind(TObj obj) => "RuleFlightTimeRisingEdge";

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // Only the rule interface and the kind string differ from the falling-edge comparer;
            // both register the property as Maximum, so the kind is what separates them.
            RegisterProperty("Maximum", obj => obj.GetState_MaximumFlightTime(), comparer: Parent.DoubleComparer, converter: Parent.SecondsConverter,
                getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.GetState_MaximumFlightTime()));
        }
    }
}
