/*
 * Adds a single setting, the via count limit, to the properties the base rule comparer registers,
 * and labels these rules "RuleMaximumViaCount".
 */
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{

    //======================================================================
    /// <summary>
    /// Compares a PcbRuleMaximumViaCount
    /// </summary>
    internal class PcbRuleMaximumViaCountComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_MaximumViaCountRule
    {
        //==================================================================
        public PcbRuleMaximumViaCountComparer(
            PcbComparer parent,
            IComparisonContext context)
            :
            base(parent, context)
        {
        }

        //==================================================================
        protected override string GetKind(TObj obj)
        {
            return "RuleMaximumViaCount";
        }

        //==================================================================
        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // No type argument is written, so the compiler infers it from the return type of
            // GetState_Limit. The key MaxViaCount is not the getter's name, and no comparer,
            // converter or formatter is passed.
            RegisterProperty(
                "MaxViaCount",
                obj => obj.GetState_Limit());
        }
    };
}
