/*
 * Compares rising-edge max slope rules. It returns a fixed kind string and adds the maximum slope
 * to the properties registered by the base comparer.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;


namespace TeldeZa.Pcb.Comparison.Rules
{
	internal class PcbRuleMaxSlopeRisingEdgeComparer<TObj> : PcbRuleComparer<TObj> where TObj : RT_PCB.IPCB_RuleMaxSlopeRisingEdge
	{
		public PcbRuleMaxSlopeRisingEdgeComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

		protected override string GetKind(TObj obj)
		{
			return "RuleMaxSlopeRisingEdge";
		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();
			// Uses the same comparer, converter and invariant string as the falling-edge rule, but
			// reads this rule's slope.
			RegisterProperty("Maximum", obj => obj.GetState_MaxSlope(), Parent.DoubleComparer, Parent.SecondsConverter, obj => obj.GetState_MaxSlope().ToStringInvariant());
		}
	}


}
