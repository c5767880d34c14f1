/*
 * Adds the minimum and maximum impedance of an impedance rule to the base class's properties,
 * reads both as doubles, and labels these rules "RuleMaxMinImpedance".
 */
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{

    //======================================================================
    /// <summary>
    /// Compares a PcbRuleMaxMinImpedance
    /// </summary>
    internal class PcbRuleMaxMinImpedanceComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_RuleMaxMinImpedance
    {
        //==================================================================
        public PcbRuleMaxMinImpedanceComparer(
            PcbComparer parent,
            IComparisonContext context)
            :
            base(parent, context)
        {
        }

        //==================================================================
        protected override string GetKind(TObj obj)
        {
            return "RuleMaxMinImpedance";
        }

        //==================================================================
        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // Unlike the other double properties in these comparers, these two pass only a name
            // and a getter, with no comparer, converter or display formatter. They are registered
            // in the order minimum, then maximum.
            RegisterProperty<double>(
                "Minimum",
                obj => obj.GetState_Minimum());

            RegisterProperty<double>(
                "Maximum", obj => obj.GetState_Maximum());
        }
    };
}
