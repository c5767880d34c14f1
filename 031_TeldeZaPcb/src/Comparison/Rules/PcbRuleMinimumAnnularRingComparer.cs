/*
 * Compares minimum annular ring rules. It returns a fixed kind string and adds the ring minimum, a
 * coordinate value, to the base properties.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;


namespace TeldeZa.Pcb.Comparison.Rules
{
	internal class PcbRuleMinimumAnnularRingComparer<TObj> : PcbRuleComparer<TObj> where TObj: RT_PCB.IPCB_MinimumAnnularRing
	{
		public PcbRuleMinimumAnnularRingComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

		protected override string GetKind(TObj obj)
		{
			return "RuleMinimumAnnularRing";
		}

		public override void RegisterProperties()
		{
			base.RegisterProperties();
			// No custom comparer is passed. The size converter handles the value, and DiffHelper
			// turns the coordinate into a size string.
			RegisterProperty("MinimumAnnularRingValue", obj=>obj.GetState_Minimum(), null, Parent.SizeConverter, obj=>DiffHelper.GetSizeStrFromCoord(obj.GetState_Minimum()));
		}
	}


}
