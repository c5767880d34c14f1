/*
 * Registers hole-size limits for hole-size rules after the base class's properties. These are a
 * flag for absolute values, the maximum and minimum as integer coordinates, and the maximum and
 * minimum as percentages. Both forms of limit are registered every time. The flag is read like any
 * other property and does not choose between the forms here.
 */
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{

    //======================================================================
    /// <summary>
    /// Compares a PcbRuleMaxMinHoleSize
    /// </summary>
    internal class PcbRuleMaxMinHoleSizeComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_MaxMinHoleSizeConstraint
    {
        //==================================================================
        public PcbRuleMaxMinHoleSizeComparer(
            PcbComparer parent,
            IComparisonContext context)
            :
            base(parent, context)
        {
        }

        //==================================================================
        protected override string GetKind(TObj obj)
        {
            return "RuleMaxMinHoleSize";
        }

        //==================================================================
        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty<bool>(
                "AbsoluteValues",
                obj => obj.GetState_AbsoluteValues());

            // The keys MaxHoleSize and MinHoleSize read GetState_MaxLimit and GetState_MinLimit,
            // so the keys do not match the getter names.
            RegisterProperty<int>(
                "MaxHoleSize",
                obj => obj.GetState_MaxLimit(),
                null,
                Parent.SizeConverter,
                obj => TeldeZa.Helpers.DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxLimit()));

            RegisterProperty<int>(
                "MinHoleSize",
                obj => obj.GetState_MinLimit(),
                null,
                Parent.SizeConverter,
                obj => TeldeZa.Helpers.DiffHelper.GetSizeStrFromCoord(obj.GetState_MinLimit()));

            // Percentages use Parent.PercentComparer and Parent.PercentConverter instead of the
            // double and picosecond helpers that the delay values use. Their text comes from
            // MathHelper.ToStringInvariant on the same getter.
            RegisterProperty<double>(
                "MaxPercentHoleSize",
                obj => obj.GetState_MaxPercent(),
                Parent.PercentComparer,
                Parent.PercentConverter,
                obj => TeldeZa.Helpers.MathHelper.ToStringInvariant(obj.GetState_MaxPercent()));

            RegisterProperty<double>(
                "MinPercentHoleSize",
                obj => obj.GetState_MinPercent(),
                Parent.PercentComparer,
                Parent.PercentConverter,
                obj => TeldeZa.Helpers.MathHelper.ToStringInvariant(obj.GetState_MinPercent()));
        }
    };
}
