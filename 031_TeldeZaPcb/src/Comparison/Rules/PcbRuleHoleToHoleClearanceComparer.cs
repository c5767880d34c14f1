/*
 * Extends the shared rule comparison with two hole-to-hole clearance settings, registered after
 * the base class's own properties. The first is the gap, read as an integer coordinate and shown
 * through Parent.SizeConverter and a size string. The second is the stacked micro-via flag,
 * registered with only a name and a getter.
 */
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{

    //======================================================================
    /// <summary>
    /// Compares the PcbRuleHoleToHoleClearance
    /// </summary>
    internal class PcbRuleHoleToHoleClearanceComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_HoleToHoleClearanceRule
    {
        //==================================================================
        public PcbRuleHoleToHoleClearanceComparer(
            PcbComparer parent,
            IComparisonContext context)
            :
            base(parent, context)
        {
        }

        //==================================================================
        protected override string GetKind(TObj obj)
        {
            return "RuleHoleToHoleClearance";
        }

        //==================================================================
        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // The key "GapRuleHoleToHole" is not the getter's name, and null goes in the slot
            // where the double properties in these comparers pass a comparer.
            RegisterProperty<int>(
                "GapRuleHoleToHole",
                obj => obj.GetState_Gap(),
                null,
                Parent.SizeConverter,
                obj => TeldeZa.Helpers.DiffHelper.GetSizeStrFromCoord(obj.GetState_Gap()));

            RegisterProperty<bool>(
                "AllowStackedMicroVias",
                obj => obj.GetState_AllowStackedMicroVias());
        }
    };
}
