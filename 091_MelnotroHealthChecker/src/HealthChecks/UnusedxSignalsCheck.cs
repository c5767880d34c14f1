/*
 * Flags pin pairs whose names are not referenced by the board's rules. Get builds the RulesContext
 * that Check and GetViolationsCount expect as argContext. Any other value, including null, makes
 * the cast yield null, and the call on it throws.
 */
using RT_PCB;
using PCBInterfaces;
using System;
using System.Collections.Generic;
using Melnotro.HealthChecker.Records;
using Melnotro.HealthChecker.HealthChecks.Common;

namespace Melnotro.HealthChecker.HealthChecks
{
    public class UnusedxSignalsCheck : HealthCheckBase, IDynamicContextGetter
    {
        public override IPCB_HealthCheckRecord Check(IAgileObject argPrimitive, IHealthCheckCommonContext argContext = null)
        {
            if (!IsTypeForCheck(argPrimitive)) return null;

            int violationsCount = GetViolationsCount(argPrimitive, argContext, null);
            // The board comes from the context so that the record can keep the board's pin-pair
            // manager.
            IPCB_Board board = (argContext as RulesContext).GetBoard();
            if (violationsCount <= 0) return null;

            return new HealthCheckPinPairRecord(HealthCheckId(), violationsCount,
                                                argPrimitive as IPCB_PinPair,
                                                board.GetState_PinPairsManager());
        }

        public override THealthCheckId HealthCheckId() { return THealthCheckId.eHealthCheckUnusedxSignals; }

        public override string GetAnalyticsName() { return "PCBBoard.Count.xSignals.Unused"; }

        protected override bool IsTypeForCheck(IAgileObject argPrimitive)
        {
            return argPrimitive is IPCB_PinPair;
        }

        protected override int GetViolationsCount(IAgileObject argPrimitive, IHealthCheckCommonContext argContext, IHealthCheckUniqueContext /*no need here*/ argUniqueContext)
        {
            IPCB_PinPair pinPair = argPrimitive as IPCB_PinPair;
            // One violation for a name the context does not report as used, and none otherwise.
            return (argContext as RulesContext).IsUsedName(pinPair.GetState_Name()) == true ? 0 : 1;
        }

        /// <summary>
        /// Builds two contexts: one over the class-level rules named here with the all-xSignals
        /// class, and one over the per-xSignal rules with InAnyxSignal. Unless the first context
        /// already reports all used, the signal members of the classes it found are passed into the
        /// second. The returned context is marked all-used when either one is.
        /// </summary>
        IHealthCheckCommonContext IDynamicContextGetter.Get(IPCB_Board2 argBoard)
        {
            if (argBoard == null) throw new ArgumentNullException(nameof(argBoard));

            var usedNames = new List<string>()
            {
                "InxSignalClass",
                "IsxSignalClass",
            };
            var usedContext = new RulesContext(argBoard, usedNames, "All xSignals", null);

            bool isAllUsed = usedContext.IsAllUsed();
            ISet<string> usedMembers = null;
            if (!isAllUsed)
            {
                usedMembers = RuleUtils.GetClassObjects(argBoard, usedContext.GetUsedNames(), TClassMemberKind.eClassMemberKind_Signal);
            }

            var nonUsedNames = new List<string>()
            {
                "InxSignal",
                "IsxSignal",
            };
            var nonUsedContext = new RulesContext(argBoard, nonUsedNames, "InAnyxSignal", usedMembers);
            nonUsedContext.SetIsAllUsed(nonUsedContext.IsAllUsed() || isAllUsed);
            return nonUsedContext;
        }
    }
}
