/*
 * Registers length limits for max/min length rules in two forms after the base class's properties.
 * Minimum and maximum length are integer coordinates, and minimum and maximum delay are doubles.
 * These are followed by the flag for delay units. All four limits are registered whatever that
 * flag holds.
 */
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{

    //======================================================================
    /// <summary>
    /// Compares a PcbRuleMaxMinLength
    /// </summary>
    internal class PcbRuleMaxMinLengthComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_MaxMinLengthConstraint
    {
        //==================================================================
        public PcbRuleMaxMinLengthComparer(
            PcbComparer parent,
            IComparisonContext context)
            :
            base(parent, context)
        {
        }

        //==================================================================
        protected override string GetKind(TObj obj)
        {
            return "RuleMaxMinLength";
        }

        //==================================================================
        public override void RegisterProperties()
        {
            base.RegisterProperties();

            // Sizes pass null in the comparer slot and build their display text with
            // DiffHelper.GetSizeStrFromCoord from the same value the getter reads.
            RegisterProperty<int>(
                "MinLimit",
                obj => obj.GetState_MinLimit(),
                null,
                Parent.SizeConverter,
                obj => TeldeZa.Helpers.DiffHelper.GetSizeStrFromCoord(obj.GetState_MinLimit()));

            RegisterProperty<int>(
                "MaxLimit",
                obj => obj.GetState_MaxLimit(),
                null,
                Parent.SizeConverter,
                obj => TeldeZa.Helpers.DiffHelper.GetSizeStrFromCoord(obj.GetState_MaxLimit()));

            // Delays use Parent.DoubleComparer in the comparer slot and
            // Parent.PicoSecondsConverter for conversion, as DelayTolerance does in the
            // matched-length comparer.
            RegisterProperty<double>(
                "MinDelay",
                obj => obj.GetState_MinDelay(),
                Parent.DoubleComparer,
                Parent.PicoSecondsConverter,
                obj => TeldeZa.Helpers.MathHelper.ToStringInvariant(obj.GetState_MinDelay()));

            RegisterProperty<double>(
                "MaxDelay",
                obj => obj.GetState_MaxDelay(),
                Parent.DoubleComparer,
                Parent.PicoSecondsConverter,
                obj => TeldeZa.Helpers.MathHelper.ToStringInvariant(obj.GetState_MaxDelay()));

            // This flag uses the same key, UseDelayUnits, as the matched-length comparer.
            RegisterProperty<bool>(
                "UseDelayUnits",
                obj => obj.GetState_UseDelayUnits());
        }
    };
}
