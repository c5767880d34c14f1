/*
 * Compares broken net rules by adding one boolean, whether bad connections are checked, to the
 * base rule properties, and reports every such rule under one fixed kind.
 */
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{
    /// <summary>
    /// Compares broken net rules: whether bad connections are checked.
    /// </summary>
    internal class PcbRuleBrokenNetComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_BrokenNetRule
    {
        public PcbRuleBrokenNetComparer(PcbComparer parent, IComparisonContext context) : base(parent, context)
        {
        }

        protected override string GetKind(TObj obj)
        {
            return "RuleBrokenNets";
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty<bool>("CheckBadConnections", obj => obj.GetState_CheckBadConnections());
        }
    }
}
