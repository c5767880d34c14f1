using ConstraintsManager.Contracts.DataModels.Rules;
using RT_PCB;

namespace ConstraintsManager.Module.Helpers;

/// <summary>
/// Maps between the module's RuleType and the board editor's TRuleKind. Both directions fall back
/// to the ParallelSegmentDouble value, so adding a rule type means extending both switches or it
/// will quietly round-trip as ParallelSegmentDouble.
/// </summary>
internal static class RuleTypeHelper
{
    /// <summary>
    /// Delegates to the UI helper so binary-rule classification stays defined in one place.
    /// </summary>
    public static bool IsBinaryRule(this RuleType ruleType)
        => UI.Helpers.RuleTypeHelper.IsBinaryRule(ruleType);

    /// <summary>
    /// Any RuleType without an arm, including values added later, maps to krParallelSegmentDouble
    /// rather than throwing. Callers cannot tell an unmapped type from a real ParallelSegmentDouble
    /// rule.
    /// </summary>
    public static RT_PCB.TRuleKind ToRuleKind(this RuleType type) => type switch
    {
        RuleType.ParallelSegmentDouble => RT_PCB.TRuleKind.krParallelSegmentDouble,
        RuleType.Clearance => RT_PCB.TRuleKind.krClearance,
        RuleType.ClearanceIP_PTH => RT_PCB.TRuleKind.krClearanceIP_PTH,
        RuleType.ClearanceD_D => RT_PCB.TRuleKind.krClearanceD_D,
        RuleType.ClearanceD_P => RT_PCB.TRuleKind.krClearanceD_P,
        RuleType.ClearanceM => RT_PCB.TRuleKind.krClearanceM,
        RuleType.ClearanceM_PTH => RT_PCB.TRuleKind.krClearanceM_PTH,
        RuleType.ClearanceP_P => RT_PCB.TRuleKind.krClearanceP_P,
        RuleType.DRCDiffPair => RT_PCB.TRuleKind.krDRCDiffPair,
        RuleType.ViaStyle => RT_PCB.TRuleKind.krViaStyle,
        RuleType.RoutingLayers => RT_PCB.TRuleKind.krRoutingLayers,
        RuleType.RoutingCornerStyle => RT_PCB.TRuleKind.krRoutingCornerStyle,
        RuleType.RoutingCornerSize => RT_PCB.TRuleKind.krRoutingCornerSize,
        RuleType.RoutingViasUnder => RT_PCB.TRuleKind.krRoutingViasUnder,
        RuleType.RoutingViasMisc => RT_PCB.TRuleKind.krRoutingViasMisc,
        RuleType.RoutingVia => RT_PCB.TRuleKind.krRoutingVia,
        RuleType.RoutingWidth => RT_PCB.TRuleKind.krRoutingWidth,
        RuleType.RoutingLayersDRC => RT_PCB.TRuleKind.krRoutingLayersDRC,
        RuleType.RoutingDiffPairsDRC => RT_PCB.TRuleKind.krRoutingDiffPairsDRC,
        RuleType.PowerDistVDRC => RT_PCB.TRuleKind.krPowerDistVDRC,
        RuleType.FanoutControlDRC => RT_PCB.TRuleKind.krFanoutControlDRC,
        RuleType.RoutingVias => RT_PCB.TRuleKind.krRoutingVias,
        RuleType.UnroutedNet => RT_PCB.TRuleKind.krUnroutedNet,
        RuleType.MatchedNetsLengths => RT_PCB.TRuleKind.krMatchedNetsLengths,
        RuleType.MaxMinLength => RT_PCB.TRuleKind.krMaxMinLength,
        RuleType.NetAntennae => RT_PCB.TRuleKind.krNetAntennae,
        RuleType.SmtComponentHeight => RT_PCB.TRuleKind.krSmtComponentHeight,
        RuleType.ComponentHeight => RT_PCB.TRuleKind.krComponentHeight,
        RuleType.HoleSizeControlDRC => RT_PCB.TRuleKind.krHoleSizeControlDRC,
        RuleType.SmtToPlaneDRC => RT_PCB.TRuleKind.krSmtToPlaneDRC,
        RuleType.SmtNecking => RT_PCB.TRuleKind.krSmtNecking,
        RuleType.LayerParisGroupsDRC => RT_PCB.TRuleKind.krLayerParisGroupsDRC,
        RuleType.FabricationMinimumOverhangDRC => RT_PCB.TRuleKind.krFabricationMinimumOverhangDRC,
        RuleType.FabricationHoleToHoleClearanceDRC => RT_PCB.TRuleKind.krFabricationHoleToHoleClearanceDRC,
        RuleType.NetsToIgnore => RT_PCB.TRuleKind.krNetsToIgnore,
        RuleType.AssemblyTestPointStyle => RT_PCB.TRuleKind.krAssemblyTestPointStyle,
        RuleType.AssemblyTestPointUsage => RT_PCB.TRuleKind.krAssemblyTestPointUsage,
        RuleType.HoleToHoleClearance => RT_PCB.TRuleKind.krHoleToHoleClearance,
        RuleType.MinimumSolderMaskSliver => RT_PCB.TRuleKind.krMinimumSolderMaskSliver,
        RuleType.SilkClearance => RT_PCB.TRuleKind.krSilkClearance,
        RuleType.SilkToSolderMaskClearance => RT_PCB.TRuleKind.krSilkToSolderMaskClearance,
        RuleType.NetAntennae_PTH => RT_PCB.TRuleKind.krNetAntennae_PTH,
        RuleType.NetAntennae_SMD => RT_PCB.TRuleKind.krNetAntennae_SMD,
        RuleType.BoardOutlineClearance => RT_PCB.TRuleKind.krBoardOutlineClearance,
        RuleType.NetClearance => RT_PCB.TRuleKind.krNetClearance,
        RuleType.ComponentClearance => RT_PCB.TRuleKind.krComponentClearance,
        RuleType.NetClearanceEnh => RT_PCB.TRuleKind.krNetClearanceEnh,
        RuleType.MaximumChain => RT_PCB.TRuleKind.krMaximumChain,
        RuleType.MaximumTalon => RT_PCB.TRuleKind.krMaximumTalon,
        RuleType.RingToRingClearance => RT_PCB.TRuleKind.krRingToRingClearance,
        RuleType.ClearanceSpecialCopper => RT_PCB.TRuleKind.krClearanceSpecialCopper,
        RuleType.HeuristicRouting => RT_PCB.TRuleKind.krHeuristicRouting,
        RuleType.RoutingTopology => RT_PCB.TRuleKind.krRoutingTopology,
        RuleType.UnconnectedPin => RT_PCB.TRuleKind.krUnconnectedPin,
        RuleType.MinMaxLength => RT_PCB.TRuleKind.krMinMaxLength,
        RuleType.LayersDirections => RT_PCB.TRuleKind.krLayersDirections,
        RuleType.DaisyRoutingChains => RT_PCB.TRuleKind.krDaisyRoutingChains,
        RuleType.MaxStubDRC => RT_PCB.TRuleKind.krMaxStubDRC,
        RuleType.NetPhysical2DroutingTopology => RT_PCB.TRuleKind.krNetPhysical2DroutingTopology,
        RuleType.NetPhysical2DhighSpeedTopology => RT_PCB.TRuleKind.krNetPhysical2DhighSpeedTopology,
        RuleType.NetPhysical3DroutingTopology => RT_PCB.TRuleKind.krNetPhysical3DroutingTopology,
        RuleType.PhysicalHighSpeedDaisySimpleChains => RT_PCB.TRuleKind.krPhysicalHighSpeedDaisySimpleChains,
        RuleType.NetDaisyChainStubLengths => RT_PCB.TRuleKind.krNetDaisyChainStubLengths,
        RuleType.NetPhysicalLengthsMinMax => RT_PCB.TRuleKind.krNetPhysicalLengthsMinMax,
        RuleType.NetPhysicalLengthsMatching => RT_PCB.TRuleKind.krNetPhysicalLengthsMatching,
        RuleType.NetMaximumViaCount => RT_PCB.TRuleKind.krNetMaximumViaCount,
        RuleType.Diff_Pairs_Routing => RT_PCB.TRuleKind.krDiff_Pairs_Routing,
        RuleType.PhysicalPadEntryAngle => RT_PCB.TRuleKind.krPhysicalPadEntryAngle,
        RuleType.FlightTimeMinMax => RT_PCB.TRuleKind.krFlightTimeMinMax,
        RuleType.FlightTimeMatching => RT_PCB.TRuleKind.krFlightTimeMatching,
        _ => RT_PCB.TRuleKind.krParallelSegmentDouble
    };

    /// <summary>
    /// There is no explicit arm for krParallelSegmentDouble; it is reached through the default arm,
    /// as is every unlisted kind. Round trips are exact only for types listed in both switches.
    /// </summary>
    public static RuleType ToRuleType(this RT_PCB.TRuleKind kind) => kind switch
    {
        RT_PCB.TRuleKind.krClearance => RuleType.Clearance,
        RT_PCB.TRuleKind.krClearanceIP_PTH => RuleType.ClearanceIP_PTH,
        RT_PCB.TRuleKind.krClearanceD_D => RuleType.ClearanceD_D,
        RT_PCB.TRuleKind.krClearanceD_P => RuleType.ClearanceD_P,
        RT_PCB.TRuleKind.krClearanceM => RuleType.ClearanceM,
        RT_PCB.TRuleKind.krClearanceM_PTH => RuleType.ClearanceM_PTH,
        RT_PCB.TRuleKind.krClearanceP_P => RuleType.ClearanceP_P,
        RT_PCB.TRuleKind.krDRCDiffPair => RuleType.DRCDiffPair,
        RT_PCB.TRuleKind.krViaStyle => RuleType.ViaStyle,
        RT_PCB.TRuleKind.krRoutingLayers => RuleType.RoutingLayers,
        RT_PCB.TRuleKind.krRoutingCornerStyle => RuleType.RoutingCornerStyle,
        RT_PCB.TRuleKind.krRoutingCornerSize => RuleType.RoutingCornerSize,
        RT_PCB.TRuleKind.krRoutingViasUnder => RuleType.RoutingViasUnder,
        RT_PCB.TRuleKind.krRoutingViasMisc => RuleType.RoutingViasMisc,
        RT_PCB.TRuleKind.krRoutingVia => RuleType.RoutingVia,
        RT_PCB.TRuleKind.krRoutingWidth => RuleType.RoutingWidth,
        RT_PCB.TRuleKind.krRoutingLayersDRC => RuleType.RoutingLayersDRC,
        RT_PCB.TRuleKind.krRoutingDiffPairsDRC => RuleType.RoutingDiffPairsDRC,
        RT_PCB.TRuleKind.krPowerDistVDRC => RuleType.PowerDistVDRC,
        RT_PCB.TRuleKind.krFanoutControlDRC => RuleType.FanoutControlDRC,
        RT_PCB.TRuleKind.krRoutingVias => RuleType.RoutingVias,
        RT_PCB.TRuleKind.krUnroutedNet => RuleType.UnroutedNet,
        RT_PCB.TRuleKind.krMatchedNetsLengths => RuleType.MatchedNetsLengths,
        RT_PCB.TRuleKind.krMaxMinLength => RuleType.MaxMinLength,
        RT_PCB.TRuleKind.krNetAntennae => RuleType.NetAntennae,
        RT_PCB.TRuleKind.krSmtComponentHeight => RuleType.SmtComponentHeight,
        RT_PCB.TRuleKind.krComponentHeight => RuleType.ComponentHeight,
        RT_PCB.TRuleKind.krHoleSizeControlDRC => RuleType.HoleSizeControlDRC,
        RT_PCB.TRuleKind.krSmtToPlaneDRC => RuleType.SmtToPlaneDRC,
        RT_PCB.TRuleKind.krSmtNecking => RuleType.SmtNecking,
        RT_PCB.TRuleKind.krLayerParisGroupsDRC => RuleType.LayerParisGroupsDRC,
        RT_PCB.TRuleKind.krFabricationMinimumOverhangDRC => RuleType.FabricationMinimumOverhangDRC,
        RT_PCB.TRuleKind.krFabricationHoleToHoleClearanceDRC => RuleType.FabricationHoleToHoleClearanceDRC,
        RT_PCB.TRuleKind.krNetsToIgnore => RuleType.NetsToIgnore,
        RT_PCB.TRuleKind.krAssemblyTestPointStyle => RuleType.AssemblyTestPointStyle,
        RT_PCB.TRuleKind.krAssemblyTestPointUsage => RuleType.AssemblyTestPointUsage,
        RT_PCB.TRuleKind.krHoleToHoleClearance => RuleType.HoleToHoleClearance,
        RT_PCB.TRuleKind.krMinimumSolderMaskSliver => RuleType.MinimumSolderMaskSliver,
        RT_PCB.TRuleKind.krSilkClearance => RuleType.SilkClearance,
        RT_PCB.TRuleKind.krSilkToSolderMaskClearance => RuleType.SilkToSolderMaskClearance,
        RT_PCB.TRuleKind.krNetAntennae_PTH => RuleType.NetAntennae_PTH,
        RT_PCB.TRuleKind.krNetAntennae_SMD => RuleType.NetAntennae_SMD,
        RT_PCB.TRuleKind.krBoardOutlineClearance => RuleType.BoardOutlineClearance,
        RT_PCB.TRuleKind.krNetClearance => RuleType.NetClearance,
        RT_PCB.TRuleKind.krComponentClearance => RuleType.ComponentClearance,
        RT_PCB.TRuleKind.krNetClearanceEnh => RuleType.NetClearanceEnh,
        RT_PCB.TRuleKind.krMaximumChain => RuleType.MaximumChain,
        RT_PCB.TRuleKind.krMaximumTalon => RuleType.MaximumTalon,
        RT_PCB.TRuleKind.krRingToRingClearance => RuleType.RingToRingClearance,
        RT_PCB.TRuleKind.krClearanceSpecialCopper => RuleType.ClearanceSpecialCopper,
        RT_PCB.TRuleKind.krHeuristicRouting => RuleType.HeuristicRouting,
        RT_PCB.TRuleKind.krRoutingTopology => RuleType.RoutingTopology,
        RT_PCB.TRuleKind.krUnconnectedPin => RuleType.UnconnectedPin,
        RT_PCB.TRuleKind.krMinMaxLength => RuleType.MinMaxLength,
        RT_PCB.TRuleKind.krLayersDirections => RuleType.LayersDirections,
        RT_PCB.TRuleKind.krDaisyRoutingChains => RuleType.DaisyRoutingChains,
        RT_PCB.TRuleKind.krMaxStubDRC => RuleType.MaxStubDRC,
        RT_PCB.TRuleKind.krNetPhysical2DroutingTopology => RuleType.NetPhysical2DroutingTopology,
        RT_PCB.TRuleKind.krNetPhysical2DhighSpeedTopology => RuleType.NetPhysical2DhighSpeedTopology,
        RT_PCB.TRuleKind.krNetPhysical3DroutingTopology => RuleType.NetPhysical3DroutingTopology,
        RT_PCB.TRuleKind.krPhysicalHighSpeedDaisySimpleChains => RuleType.PhysicalHighSpeedDaisySimpleChains,
        RT_PCB.TRuleKind.krNetDaisyChainStubLengths => RuleType.NetDaisyChainStubLengths,
        RT_PCB.TRuleKind.krNetPhysicalLengthsMinMax => RuleType.NetPhysicalLengthsMinMax,
        RT_PCB.TRuleKind.krNetPhysicalLengthsMatching => RuleType.NetPhysicalLengthsMatching,
        RT_PCB.TRuleKind.krNetMaximumViaCount => RuleType.NetMaximumViaCount,
        RT_PCB.TRuleKind.krDiff_Pairs_Routing => RuleType.Diff_Pairs_Routing,
        RT_PCB.TRuleKind.krPhysicalPadEntryAngle => RuleType.PhysicalPadEntryAngle,
        RT_PCB.TRuleKind.krFlightTimeMinMax => RuleType.FlightTimeMinMax,
        RT_PCB.TRuleKind.krFlightTimeMatching => RuleType.FlightTimeMatching,
        _ => RuleType.ParallelSegmentDouble
    };
}
