/*
 * Compares parallel segment rules. It returns a fixed kind string and adds the gap and limit, both
 * coordinates, to the base properties, handled the same way as the other size-based rules.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using System;

namespace TeldeZa.Pcb.Comparison.Rules
{
	internal class PcbRuleParallelSegmentComparer<TObj> : PcbRuleComparer<TObj> where TObj : RT_PCB.IPCB_ParallelSegmentConstraint
	{
		public PcbRuleParallelSegmentComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

		protected override string GetKind(TObj obj)
		{
			return "RuleParallelSegment";
		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();
			// Both properties pass no custom comparer. They use the size converter and
			// DiffHelper's coordinate-to-size text.
			RegisterProperty("ParallelGap", obj => obj.GetState_Gap(), null, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Gap()));
			RegisterProperty("ParallelLimit", obj => obj.GetState_Limit(), null, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Limit()));
		}
	}


}
