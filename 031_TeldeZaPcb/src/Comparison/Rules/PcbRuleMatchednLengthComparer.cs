/*
 * Registers the matched-length rule settings on top of the base class's properties. The length
 * tolerance is an integer coordinate, the delay tolerance is a double with Parent.DoubleComparer
 * and Parent.PicoSecondsConverter, and the rest are flags and the target/source name. A second
 * group of four phase settings is registered only when
 * PcbHelper.IsPCBRulesDiffpairPhaseMatchingAvailable() returns true. The set of registered
 * properties therefore depends on that check at the moment RegisterProperties runs.
 */
using TeldeZa.Contracts;

namespace TeldeZa.Pcb.Comparison.Rules
{

    //======================================================================
    /// <summary>
    /// Compares a PcbRuleMatchedNetLength
    /// </summary>
    internal class PcbRuleMatchednLengthComparer<TObj> : PcbRuleComparer<TObj>
        where TObj : RT_PCB.IPCB_MatchedNetLengthsConstraint
    {
        //==================================================================
        public PcbRuleMatchednLengthComparer(
            PcbComparer parent,
            IComparisonContext context)
            :
            base(parent, context)
        {
        }

        //==================================================================
        protected override string GetKind(TObj obj)
        {
            return "RuleMatchedLengths";
        }

        //==================================================================
        public override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty<int>(
                "Tolerance",
                obj => obj.GetState_Tolerance(),
                null,
                Parent.SizeConverter,
                obj => TeldeZa.Helpers.DiffHelper.GetSizeStrFromCoord(obj.GetState_Tolerance()));

            // Doubles pass Parent.DoubleComparer where the integer sizes pass null. Their display
            // text comes from MathHelper.ToStringInvariant instead of a size string.
            RegisterProperty<double>(
                "DelayTolerance",
                obj => obj.GetState_DelayTolerance(),
                Parent.DoubleComparer,
                Parent.PicoSecondsConverter,
                obj => TeldeZa.Helpers.MathHelper.ToStringInvariant(obj.GetState_DelayTolerance()));

            RegisterProperty<bool>(
                "UseDelayUnits",
                obj => obj.GetState_UseDelayUnits());

            // The key "SourceTarget" reads GetState_TargetSourceName, with the two words in the
            // reverse order.
            RegisterProperty<string>(
                "SourceTarget",
                obj => obj.GetState_TargetSourceName());

            // This value is read through Get_CheckNetsInDiffPair, not through a GetState_ getter
            // like its neighbours.
            RegisterProperty<bool>(
                "CheckNetsInDiffPair",
                obj => obj.Get_CheckNetsInDiffPair());

            // When this returns false, none of the four phase properties are registered for this
            // comparer, so they take no part in its comparison.
            if (Helpers.PcbHelper.IsPCBRulesDiffpairPhaseMatchingAvailable())
            {
                RegisterProperty<bool>(
                    "PhaseMatching",
                    obj => obj.GetState_PhaseMatching());

                RegisterProperty<int>(
                    "PhaseTolerance",
                    obj => obj.GetState_PhaseTolerance(),
                    null,
                    Parent.SizeConverter,
                    obj => TeldeZa.Helpers.DiffHelper.GetSizeStrFromCoord(obj.GetState_PhaseTolerance()));

                RegisterProperty<double>(
                    "PhaseDelayTolerance",
                    obj => obj.GetState_PhaseDelayTolerance(),
                    Parent.DoubleComparer,
                    Parent.PicoSecondsConverter,
                    obj => TeldeZa.Helpers.MathHelper.ToStringInvariant(obj.GetState_PhaseDelayTolerance()));

                // PhaseDistance follows the same integer size pattern as Tolerance and
                // PhaseTolerance.
                RegisterProperty<int>(
                    "PhaseDistance",
                    obj => obj.GetState_PhaseDistance(),
                    null,
                    Parent.SizeConverter,
                    obj => TeldeZa.Helpers.DiffHelper.GetSizeStrFromCoord(obj.GetState_PhaseDistance()));
            }
        }
    };
}
