/*
 * Compares minimum solder mask sliver rules. It returns a fixed kind string and adds the sliver
 * minimum, a coordinate, after the base properties.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;


namespace TeldeZa.Pcb.Comparison.Rules
{
	internal class PcbRuleMinimumSolderMaskSliverComparer<TObj> : PcbRuleComparer<TObj> where TObj : RT_PCB.IPCB_MinimumSolderMaskSliverRule
	{
		public PcbRuleMinimumSolderMaskSliverComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

		protected override string GetKind(TObj obj)
		{
			return "RuleMinimumSolderMaskSliver";
		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();
			// No custom comparer is passed. The coordinate goes through the size converter and is
			// turned into text by DiffHelper.GetSizeStrFromCoord.
			RegisterProperty("MinSolderMaskSliver", obj => obj.GetState_MinSolderMaskSliver(), null, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MinSolderMaskSliver()));
		}
	}


}
