/*
 * Adds the maximum flight time of a falling-edge rule to the base rule properties, compared as a
 * double and shown through the parent's seconds converter.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleFlightTimeFallingEdgeComparer<TObj> : PcbRuleComparer<TObj> where TObj : IPCB_RuleFlightTime_FallingEdge
    {
        public PcbRuleFlightTimeFallingEdgeComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

        protected override string GetKind(TObj obj) => "RuleFlightTimeFallingEdge";

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            // The parent's double comparer judges equality, and the metadata is the same value
            // written by MathHelper.ToStringInvariant.
            RegisterProperty("Maximum", obj => obj.GetState_MaximumFlightTime(), comparer: Parent.DoubleComparer, converter: Parent.SecondsConverter, 
                getPropertyMetadataFunc: obj => MathHelper.ToStringInvariant(obj.GetState_MaximumFlightTime()));
        }
    }
}
