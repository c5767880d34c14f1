/*
 * Gives nets-to-ignore rules a fixed kind string. It does not override RegisterProperties, so only
 * the base comparer's properties are compared.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;


namespace TeldeZa.Pcb.Comparison.Rules
{
	internal class PcbRuleNetsToIgnoreComparer<TObj> : PcbRuleComparer<TObj> where TObj : RT_PCB.IPCB_NetsToIgnoreRule
	{
		public PcbRuleNetsToIgnoreComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }

		protected override string GetKind(TObj obj)
		{
			return "RuleNetsToIgnore";
		}
	}


}
