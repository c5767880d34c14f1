/*
 * Compares paste mask expansion rules. It registers the use-paste and use-percent flags along with
 * both the fixed expansion and the percent expansion. Both forms are always registered, whichever
 * one the flags select.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using System;

namespace TeldeZa.Pcb.Comparison.Rules
{
	internal class PcbRulePasteMaskExpansionComparer<TObj> : PcbRuleComparer<TObj> where TObj : RT_PCB.IPCB_PasteMaskExpansionRule
	{
		public PcbRulePasteMaskExpansionComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

		protected override string GetKind(TObj obj)
		{
			return "RulePasteMaskExpansion";
		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();
			RegisterProperty("UsePaste", obj => obj.GetState_UsePaste());
			RegisterProperty("UsePercent", obj => obj.GetState_UsePercent());
			// The fixed expansion is a coordinate. It uses the size converter and DiffHelper's
			// size text.
			RegisterProperty("Expansion", obj => obj.GetState_Expansion(), null, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Expansion()));
			// The percent goes through the percent converter and is written as an invariant
			// string.
			RegisterProperty("Expansion.Percent", obj => obj.GetState_Percent(), null, Parent.PercentConverter, obj => obj.GetState_Percent().ToStringInvariant());
		}
	}


}
