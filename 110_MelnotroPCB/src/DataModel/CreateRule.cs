/*
 * Turns a rule kind into a new instance of the Rule subclass for that kind, and reports whether
 * product feature flags switch a kind on. CreateRuleObject checks the kind against the range the
 * lookup table covers, reads the type stored at the kind's integer value, and builds it by
 * reflection. The table is the only link between kinds and classes, so its order must stay in step
 * with the enum.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using RT_PCB;
using System;

namespace Melnotro.Pcb.DataModel
{
    public static class CreateRule
    {
        /// <summary>
        /// Returns null when the kind is out of range or its table slot holds no type, otherwise a
        /// new default-constructed object. For example, eRule_SystemNeckDown yields a
        /// RoutingNeckDownRule, while eRule_LayerStackPair and eRule_Unknown yield null, so callers
        /// must check the result.
        /// </summary>
        public static Rule CreateRuleObject(TRuleKind aRuleKind, IPCB_Rule aRule = null)
        {
            Rule targetRuleClassObject = null;
            // The bounds are the kinds named by the first and last table entries. A new kind
            // placed after eRule_SystemZAxisClearance returns null here until this check is
            // widened along with the table.
            if (aRuleKind < TRuleKind.eRule_Clearance || aRuleKind > TRuleKind.eRule_SystemZAxisClearance)
            {
                return targetRuleClassObject;
            }

            // The enum's integer value is used directly as the index, so each entry must sit at
            // the position equal to its kind's value. An entry that is out of step would quietly
            // build the wrong rule class.
            Type targetRuleClassType = RuleClasses[(int) aRuleKind];
            if (targetRuleClassType != null)
            {
                // Activator.CreateInstance needs a public parameterless constructor on each listed
                // type, or it throws here. The cast throws if a listed type does not derive from
                // Rule.
                targetRuleClassObject = (Rule)Activator.CreateInstance(targetRuleClassType);
            }

            return targetRuleClassObject;
        }

        /// <summary>
        /// Only the neck-down and Z-axis clearance kinds depend on feature flags. Every other kind
        /// is reported as enabled, including kinds outside the table's range.
        /// </summary>
        public static bool IsRuleProductFeatureEnabled(TRuleKind aRuleKind)
        {
            switch (aRuleKind)
            {
                case TRuleKind.eRule_SystemNeckDown:
                    return ProductFeatures.PCB.Rules.NeckDown;
                case TRuleKind.eRule_SystemZAxisClearance:
                    return ProductFeatures.PCB.Rules.ZAxisClearanceRule;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Maps each rule kind to its implementing class, in enum order, with the kind named beside
        /// its entry. A null entry marks a kind with no class, which makes CreateRuleObject return
        /// null. A new kind's entry must go at its matching position, and the range check in
        /// CreateRuleObject must be widened to cover it.
        /// </summary>
        public static readonly Type[] RuleClasses =
        {
            /* eRule_Clearance */ typeof(ClearanceMatrixConstraint),
            /* eRule_ParallelSegment */ typeof(ParallelSegmentConstraint),
            /* eRule_MaxMinWidth */ typeof(MaxMinWidthConstraint),
            /* eRule_MaxMinLength */ typeof(MaxMinLengthConstraint),
            /* eRule_MatchedLengths */ typeof(MatchedNetLengthsConstraint),
            /* eRule_DaisyChainStubLength */ typeof(DaisyChainStubLengthConstraint),
            /* eRule_PlaneConnect */ typeof(PowerPlaneConnectStyleRule),
            /* eRule_RoutingTopology */ typeof(RoutingTopologyRule),
            /* eRule_RoutingPriority */ typeof(RoutingPriorityRule),
            /* eRule_RoutingLayers */ typeof(RoutingLayersRule),
            /* eRule_RoutingCornerStyle */ typeof(RoutingCornerStyleRule),
            /* eRule_RoutingViaStyle */ typeof(RoutingViaStyleRule),
            /* eRule_PowerPlaneClearance */ typeof(PowerPlaneClearanceRule),
            /* eRule_SolderMaskExpansion */ typeof(SolderMaskExpansionRule),
            /* eRule_PasteMaskExpansion */ typeof(PasteMaskExpansionRule),
            /* eRule_TopShortCircuit */ typeof(ShortCircuitConstraint),
            /* eRule_BrokenNets */ typeof(BrokenNetRule),
            /* eRule_ViasUnderSMD */ typeof(ViasUnderSMDConstraint),
            /* eRule_MaxViaCount */ typeof(MaximumViaCountRule),
            /* eRule_MinAnnularRing */ typeof(MinimumAnnularRing),
            /* eRule_PolygonConnect */ typeof(PolygonConnectStyleRule),
            /* eRule_AcuteAngle */ typeof(AcuteAngle),
            /* eRule_Confinement_Constraint */ typeof(ConfinementConstraint),
            /* eRule_SMDToCorner */ typeof(SMDToCornerConstraint),
            /* eRule_ComponentClearance */ typeof(ComponentClearanceConstraint),
            /* eRule_ComponentRotations */ typeof(ComponentRotationsRule),
            /* eRule_PermittedLayers */ typeof(PermittedLayersRule),
            /* eRule_NetsToIgnore */ typeof(NetsToIgnoreRule),
            /* eRule_SignalStimulus */ typeof(SignalStimulus),
            /* eRule_MaxOvershoot_FallingEdge */ typeof(MaxOvershootFall),
            /* eRule_MaxOvershoot_RisingEdge */ typeof(MaxOvershootRise),
            /* eRule_MaxUndershoot_FallingEdge */ typeof(MaxUndershootFall),
            /* eRule_MaxUndershoot_RisingEdge */ typeof(MaxUndershootRise),
            /* eRule_SignalTopValue */ typeof(RuleMaxMinImpedance),
            /* eRule_MinSignalTopValue */ typeof(RuleMinSignalTopValue),
            /* eRule_MaxSignalBaseValue */ typeof(RuleMaxSignalBaseValue),
            /* eRule_FlightTime_RisingEdge */ typeof(RuleFlightTime_RisingEdge),
            /* eRule_FlightTime_FallingEdge */ typeof(RuleFlightTime_FallingEdge),
            /* eRule_LayerStackPair */ null,
            /* eRule_MaxSlope_RisingEdge */ typeof(RuleMaxSlopeRisingEdge),
            /* eRule_MaxSlope_FallingEdge */ typeof(RuleMaxSlopeFallingEdge),
            /* eRule_SupplyNets */ typeof(RuleSupplyNets),
            /* eRule_MaxMinHoleSize */ typeof(MaxMinHoleSizeConstraint),
            /* eRule_TestPointStyle */ typeof(TestPointStyleRule),
            /* eRule_TestPointUsage */ typeof(TestPointUsage),
            /* eRule_UnconnectedPin */ typeof(UnConnectedPinRule),
            /* eRule_SMDToPlane */ typeof(SMDToPlaneConstraint),
            /* eRule_SMDNeckDown */ typeof(SMDNeckDownConstraint),
            /* eRule_LayerPairs */ typeof(LayerPairsRule),
            /* eRule_FanoutControl */ typeof(FanoutControlRule),
            /* eRule_MaxMinHeight */ typeof(MaxMinHeightConstraint),
            /* eRule_DiffPairsRouting */ typeof(DifferentialPairsRoutingRule),
            /* eRule_Hole_To_Hole_Clearance */ typeof(HoleToHoleClearanceConstraint),
            /* eRule_Minimum_Solder_Mask_Sliver */ typeof(MinimumSolderMaskSliverRule),
            /* eRule_Silk_To_Solder_Mask_Clearance */ typeof(SilkToSolderMaskClearanceRule),
            /* eRule_Silk_To_Silk_Clearance */ typeof(SilkToSilkClearanceRule),
            /* eRule_Net_Antennae */ typeof(CheckNetAntennaeRule),
            /* eRule_Assembly_Test_Point_Style */ typeof(AssyTestPointStyleRule),
            /* eRule_Assembly_Test_Point_Usage */ typeof(AssyTestPointUsage),
            /* eRule_Silk_To_Board_Region_Clearance */ typeof(SilkToBoardRegionClearanceRule),
            /* eRule_SMD_Pad_Entry */ typeof(SMDPADEntryConstraint),
            /* eRule_Unknown */ null,
            /* eRule_ModifiedPolygon */ typeof(ModifiedPolygonRule),
            /* eRule_BoardOutlineClearance */ typeof(BoardOutlineClearanceConstraint),
            /* eRule_BackDrilling */ typeof(BackDrillingRule),
            /* eRule_Creepage */ typeof(CreepageRule),
            /* eRule_ReturnPath */ typeof(ReturnPathRule),
            /* eRule_SystemNeckDown */ typeof(RoutingNeckDownRule),
            /* eRule_Wirebond */ typeof(WirebondRule),
            /* eRule_SystemZAxisClearance */ typeof(ZAxisClearanceRule)
        };
    }
}
