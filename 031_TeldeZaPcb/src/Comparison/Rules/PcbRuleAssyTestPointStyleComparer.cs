/*
 * Reuses every test-point style comparison from its base class and only reports a different kind
 * string for these rules.
 */
using TeldeZa.Contracts;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleAssyTestPointStyleComparer<TObj> : PcbRuleTestPointStyleComparer<TObj> where TObj : IPCB_TestPointStyleRule
    {
        public PcbRuleAssyTestPointStyleComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleAssyTestPointStyle";
        }
    }
}
