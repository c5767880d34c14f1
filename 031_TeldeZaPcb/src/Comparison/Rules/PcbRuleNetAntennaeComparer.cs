/*
 * Compares net antennae rules. It returns a fixed kind string and adds the antennae tolerance, a
 * coordinate, to the base properties.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;


namespace TeldeZa.Pcb.Comparison.Rules
{
	internal class PcbRuleNetAntennaeComparer<TObj> : PcbRuleComparer<TObj> where TObj : RT_PCB.IPCB_CheckNetAntennaeRule
	{
		public PcbRuleNetAntennaeComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

		protected override string GetKind(TObj obj)
		{
			return "RuleNetAntennae";
		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();
			// The tolerance has no custom comparer. It is converted with the size converter and
			// written as a size string by DiffHelper.
			RegisterProperty("NetAntennae", obj => obj.GetState_NetAntennaeTolerance(), null, Parent.SizeConverter, obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_NetAntennaeTolerance()));
		}
	}


}
