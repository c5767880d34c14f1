/*
 * Compares rising-edge overshoot rules. It returns a fixed kind string and adds one maximum value
 * after the base properties.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using System;

namespace TeldeZa.Pcb.Comparison.Rules
{
	internal class PcbRuleOvershootRisingEdgeComparer<TObj> : PcbRuleComparer<TObj> where TObj : RT_PCB.IPCB_MaxOvershootRise
	{
		public PcbRuleOvershootRisingEdgeComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

		protected override string GetKind(TObj obj)
		{
			return "RuleOvershootRisingEdge";
		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();
			// Only a getter is registered here as well, the same as the falling-edge overshoot
			// rule.
			RegisterProperty("Maximum", obj => obj.GetState_Maximum());
		}
	}


}
