namespace RT_PCB
{
    /// <summary>
    /// Values follow declaration order from Clearance at 0 to ZAxisClearance at 69, which fits in a
    /// byte. Append new kinds after the last member, because inserting one shifts every value after
    /// it.
    /// </summary>
    public enum TRuleKind : byte
    {
        eRule_Clearance,
        eRule_ParallelSegment,
        eRule_MaxMinWidth,
        eRule_MaxMinLength,
        eRule_MatchedLengths,
        eRule_DaisyChainStubLength,
        eRule_PowerPlaneConnectStyle,
        eRule_RoutingTopology,
        eRule_RoutingPriority,
        eRule_RoutingLayers,
        eRule_RoutingCornerStyle,
        eRule_RoutingViaStyle,
        eRule_PowerPlaneClearance,
        eRule_SolderMaskExpansion,
        eRule_PasteMaskExpansion,
        eRule_ShortCircuit,
        eRule_BrokenNets,
        eRule_ViasUnderSMD,
        eRule_MaximumViaCount,
        eRule_MinimumAnnularRing,
        eRule_PolygonConnectStyle,
        eRule_AcuteAngle,
        eRule_ConfinementConstraint,
        eRule_SMDToCorner,
        eRule_ComponentClearance,
        eRule_ComponentRotations,
        eRule_PermittedLayers,
        eRule_NetsToIgnore,
        eRule_SignalStimulus,
        eRule_Overshoot_FallingEdge,
        eRule_Overshoot_RisingEdge,
        eRule_Undershoot_FallingEdge,
        eRule_Undershoot_RisingEdge,
        eRule_MaxMinImpedance,
        eRule_SignalTopValue,
        eRule_SignalBaseValue,
        eRule_FlightTime_RisingEdge,
        eRule_FlightTime_FallingEdge,
        eRule_LayerStack,
        eRule_MaxSlope_RisingEdge,
        eRule_MaxSlope_FallingEdge,
        eRule_SupplyNets,
        eRule_MaxMinHoleSize,
        eRule_TestPointStyle,
        eRule_TestPointUsage,
        eRule_UnconnectedPin,
        eRule_SMDToPlane,
        eRule_SMDNeckDown,
        eRule_LayerPair,
        eRule_FanoutControl,
        eRule_MaxMinHeight,
        eRule_DifferentialPairsRouting,
        eRule_HoleToHoleClearance,
        eRule_MinimumSolderMaskSliver,
        eRule_SilkToSolderMaskClearance,
        eRule_SilkToSilkClearance,
        eRule_NetAntennae,
        eRule_AssyTestPointStyle,
        eRule_AssyTestPointUsage,
        eRule_SilkToBoardRegion,
        eRule_SMDPADEntry,
        /// <summary>
        /// eRule_None is not the zero value. It sits at position 61 among the real kinds, so a
        /// zeroed field means Clearance, not None.
        /// </summary>
        eRule_None,
        eRule_ModifiedPolygon,
        eRule_BoardOutlineClearance,
        eRule_BackDrilling,
        eRule_Creepage,
        eRule_ReturnPath,
        eRule_RoutingNeckDown,
        eRule_Wirebonding,
        eRule_ZAxisClearance,
        eRule_BackdrillingRule,
        eRule_SystemNeckDown,
        eRule_SystemZAxisClearance,
        eRule_Wirebond,

        // Kinds that 038 reads and this enum lacked.
        eRule_HoleRepair,
        eRule_BackDrillingConstraint,
        eRule_BrokenNet,
        eRule_Confinement,
        eRule_LayerPairs,
        eRule_MaxSlewRateFall,
        eRule_MaxSlewRateRise,
        eRule_MaxUndershootFall,
        eRule_MaxUndershootRise,
        eRule_PlaneToSMD,
        eRule_SMDNeckDownControl,
        eRule_SilkToBoardRegionClearance,
        eRule_SlopeFallingEdge,
        eRule_SlopeRisingEdge,
        eRule_WirebondConstraint,
        // Kinds that the schematic's file version notes (144) name: the differential pairs'
        // matched lengths, and all rules (a note that names no kind).
        eRule_Routing_MatchedLengths_Differential,
        eRule_Constraints_AllRules,
        eRule_Routing_RoutingNeckWidth = eRule_RoutingNeckDown,
        eClearanceRule = eRule_Clearance,
        eRule_AssyTestpointStyle = eRule_AssyTestPointStyle,
        eRule_AssyTestpointUsage = eRule_AssyTestPointUsage,
        eRule_FlightTime_Falling_Edge = eRule_FlightTime_FallingEdge,
        eRule_FlightTime_Rising_Edge = eRule_FlightTime_RisingEdge,
        eRule_SMDPadEntry = eRule_SMDPADEntry,
        rkClearance = eRule_Clearance,
        rkPolygonConnectStyle = eRule_PolygonConnectStyle,
    }

    /// <summary>
    /// The range 0 to 86 includes eRule_None. Loops over First to Last visit it too.
    /// </summary>
    public static class TRuleKindConsts
    {
        public const TRuleKind First = TRuleKind.eRule_Clearance;
        public const TRuleKind Last = TRuleKind.eRule_Constraints_AllRules;
    }
}
