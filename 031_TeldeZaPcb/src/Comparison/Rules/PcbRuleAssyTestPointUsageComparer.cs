/*
 * Reuses every test-point usage comparison from its base class and only reports a different kind
 * string for these rules.
 */
using TeldeZa.Contracts;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Rules
{
    internal class PcbRuleAssyTestPointUsageComparer<TObj> : PcbRuleTestPointUsageComparer<TObj> where TObj : IPCB_TestPointUsage
    {
        public PcbRuleAssyTestPointUsageComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleAssyTestPointUsage";
        }
    }
}
