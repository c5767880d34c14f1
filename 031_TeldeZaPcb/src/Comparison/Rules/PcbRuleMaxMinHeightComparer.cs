/*
 * Compares height-limit rules by three integer coordinates: preferred, maximum and minimum height.
 * Each one is registered after the base class's properties, with null in the comparer slot and
 * Parent.SizeConverter. Its display string is built by DiffHelper.GetSizeStrFromCoord from the
 * same getter.
 */
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{

    //======================================================================
    /// <summary>
    /// Compares a PcbRuleMaxMinHeight
    /// </summary>
    internal class PcbRuleMaxMinHeightComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_MaxMinHeightConstraint
    {
        //==================================================================
        public PcbRuleMaxMinHeightComparer(
            PcbComparer parent,
            IComparisonContext context)
            :
            base(parent, context)
        {
        }

        //==================================================================
        protected override string GetKind(TObj obj)
        {
            return "RuleMaxMinHeight";
        }

        //==================================================================
        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // The string key is spelled PreferredHeight and the getter GetState_PreferedHeight;
            // keep each as written when changing either.
            RegisterProperty<int>(
                "PreferredHeight",
                obj => obj.GetState_PreferedHeight(),
                null,
                Parent.SizeConverter,
                obj => TeldeZa.Helpers.DiffHelper.GetSizeStrFromCoord(obj.GetState_PreferedHeight()));

            RegisterProperty<int>(
                "MaxHeight",
                obj => obj.GetState_MaxHeight(),
                null,
                Parent.SizeConverter,
                obj => TeldeZa.Helpers.DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxHeight()));

            // Each getter appears twice, once for the value and once inside the display lambda, so
            // changing the source means editing both lambdas.
            RegisterProperty<int>(
                "MinHeight",
                obj => obj.GetState_MinHeight(),
                null,
                Parent.SizeConverter,
                obj => TeldeZa.Helpers.DiffHelper.GetSizeStrFromCoord(obj.GetState_MinHeight()));
        }
    };
}
