/*
 * Reports a differential pair whose positive, negative or untyped slot was matched by more than
 * one net. For each of the positive and negative types, any ignored signals of that type yield a
 * violation named after the pair plus "_P" or "_N", with the count of ignored signals plus one.
 * Untyped signals are counted across the ignored ones and the pair's own two signals, and reported
 * when the total exceeds one. A single pair can therefore raise up to three violations.
 */
using System.Linq;
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Validation.CheckEngine;
using Melnotro.Sch.Validation.Violations.Nets;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Checks.Nets
{
    public class SameNetInMultiplePairsCheck : ProjectViolationCheck
    {
        public SameNetInMultiplePairsCheck()
            : base(TErrorKind.eDiffPairNetInMultiplePairs)
        {
        }

        public override void Visit(DifferentialPairInfo differentialPair)
        {
            var ignoredSignals = differentialPair.GetIgnoredSignals();
            // Example: two ignored positive signals on pair "USB" report "USB_P" with a count of
            // 3.
            int positiveCount = ignoredSignals.Count(signal => signal.Type == TDiffPairNetType.eNTPositiveNet);
            if (positiveCount > 0)
            {
                AddViolation(
                    new SameNetInMultiplePairs(TErrorKind.eDiffPairNetInMultiplePairs, differentialPair,
                        differentialPair.Name + "_P",
                        positiveCount + 1), SuppressionProvider.GetNoErcsCollectiveInfo(differentialPair)
                );
            }

            int negativeCount = ignoredSignals.Count(signal => signal.Type == TDiffPairNetType.eNTNegativeNet);
            if (negativeCount > 0)
            {
                AddViolation(
                    new SameNetInMultiplePairs(TErrorKind.eDiffPairNetInMultiplePairs, differentialPair,
                        differentialPair.Name + "_N",
                        negativeCount + 1), SuppressionProvider.GetNoErcsCollectiveInfo(differentialPair)
                );
            }

            // Example: one ignored untyped signal plus an untyped PositiveSignal gives 2, which is
            // reported. A lone ignored untyped signal gives 1, which is not.
            int totalCount = ignoredSignals.Count(signal => signal.Type == TDiffPairNetType.eNTUnknown) +
                             (differentialPair.PositiveSignal != null &&
                              differentialPair.PositiveSignal.Type == TDiffPairNetType.eNTUnknown
                                 ? 1
                                 : 0)
                             + (differentialPair.NegativeSignal != null &&
                                differentialPair.NegativeSignal.Type == TDiffPairNetType.eNTUnknown
                                    ? 1
                                    : 0);
            if (totalCount > 1)
            {
                AddViolation(
                    new SameNetInMultiplePairs(TErrorKind.eDiffPairNetInMultiplePairs, differentialPair,
                        differentialPair.Name, totalCount), SuppressionProvider.GetNoErcsCollectiveInfo(differentialPair)
                );
            }
        }
    }
}
