/*
 * Converts rule types to board rule kinds and back, with the explicit switch arms taking
 * precedence over the mapper's table in both directions. Values listed in both switches pair up
 * one to one, so they survive a round trip, including the crossed pairs RoutingVias with
 * krViaStyle and ViaStyle with krRoutingVias. ToRuleKind never yields eRule_None, because the
 * default arm replaces that result. ToRuleType on eRule_None finds no key, since the lookup drops
 * that group, and so it returns ParallelSegmentDouble. The lookup is built once, when the first
 * kind reaches the default arm, and is reused after that.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Module.PcbIntegrations.Mapping;
using RT_PCB;

namespace ConstraintsManager.Module.Helpers;

/// <summary>
/// Maps between the module's RuleType and the board editor's TRuleKind. Types and kinds without an
/// arm here are mapped by the PCB integration mapper's table (MapRuleTypeToTRuleKind); what that
/// table lacks too falls back to the ParallelSegmentDouble value.
/// </summary>
internal static class RuleTypeHelper
{
    /// <summary>
    /// Forwards to the UI layer's helper so that module code can call it as an extension on
    /// RuleType, and returns whatever that helper returns.
    /// </summary>
    public static bool IsBinaryRule(this RuleType ruleType)
        => UI.Helpers.RuleTypeHelper.IsBinaryRule(ruleType);

    /// <summary>
    /// A RuleType without an arm takes the mapper's kind; one the mapper lacks too maps to
    /// krParallelSegmentDouble rather than throwing.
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
        RuleType.RoutingVias => RT_PCB.TRuleKind.krViaStyle,
        RuleType.RoutingLayers => RT_PCB.TRuleKind.krRoutingLayers,
        RuleType.RoutingCorners => RT_PCB.TRuleKind.krRoutingCornerStyle,
        RuleType.RoutingCornerSize => RT_PCB.TRuleKind.krRoutingCornerSize,
        RuleType.ViasUnderSMD => RT_PCB.TRuleKind.krRoutingViasUnder,
        RuleType.RoutingViasMisc => RT_PCB.TRuleKind.krRoutingViasMisc,
        RuleType.RoutingVia => RT_PCB.TRuleKind.krRoutingVia,
        RuleType.Width => RT_PCB.TRuleKind.krRoutingWidth,
        RuleType.RoutingLayersDRC => RT_PCB.TRuleKind.krRoutingLayersDRC,
        RuleType.RoutingDiffPairsDRC => RT_PCB.TRuleKind.krRoutingDiffPairsDRC,
        RuleType.PowerDistVDRC => RT_PCB.TRuleKind.krPowerDistVDRC,
        RuleType.FanoutControl => RT_PCB.TRuleKind.krFanoutControlDRC,
        RuleType.ViaStyle => RT_PCB.TRuleKind.krRoutingVias,
        RuleType.UnRoutedNet => RT_PCB.TRuleKind.krUnroutedNet,
        RuleType.MatchedLengths => RT_PCB.TRuleKind.krMatchedNetsLengths,
        RuleType.Length => RT_PCB.TRuleKind.krMaxMinLength,
        RuleType.NetAntennae => RT_PCB.TRuleKind.krNetAntennae,
        RuleType.Height => RT_PCB.TRuleKind.krSmtComponentHeight,
        RuleType.ComponentHeight => RT_PCB.TRuleKind.krComponentHeight,
        RuleType.HoleSize => RT_PCB.TRuleKind.krHoleSizeControlDRC,
        RuleType.SMDToPlane => RT_PCB.TRuleKind.krSmtToPlaneDRC,
        RuleType.SMDNeckDown => RT_PCB.TRuleKind.krSmtNecking,
        RuleType.LayerPairs => RT_PCB.TRuleKind.krLayerParisGroupsDRC,
        RuleType.FabricationMinimumOverhangDRC => RT_PCB.TRuleKind.krFabricationMinimumOverhangDRC,
        RuleType.FabricationHoleToHoleClearanceDRC => RT_PCB.TRuleKind.krFabricationHoleToHoleClearanceDRC,
        RuleType.NetsToIgnore => RT_PCB.TRuleKind.krNetsToIgnore,
        RuleType.AssemblyTestPoint => RT_PCB.TRuleKind.krAssemblyTestPointStyle,
        RuleType.AssemblyTestPointUsage => RT_PCB.TRuleKind.krAssemblyTestPointUsage,
        RuleType.HoleToHoleClearance => RT_PCB.TRuleKind.krHoleToHoleClearance,
        RuleType.MinimumSolderMaskSliver => RT_PCB.TRuleKind.krMinimumSolderMaskSliver,
        RuleType.SilkToSilkClearance => RT_PCB.TRuleKind.krSilkClearance,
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
        RuleType.UnConnectedPin => RT_PCB.TRuleKind.krUnconnectedPin,
        RuleType.MinMaxLength => RT_PCB.TRuleKind.krMinMaxLength,
        RuleType.LayersDirections => RT_PCB.TRuleKind.krLayersDirections,
        RuleType.DaisyRoutingChains => RT_PCB.TRuleKind.krDaisyRoutingChains,
        RuleType.MaxStubDRC => RT_PCB.TRuleKind.krMaxStubDRC,
        RuleType.NetPhysical2DroutingTopology => RT_PCB.TRuleKind.krNetPhysical2DroutingTopology,
        RuleType.NetPhysical2DhighSpeedTopology => RT_PCB.TRuleKind.krNetPhysical2DhighSpeedTopology,
        RuleType.NetPhysical3DroutingTopology => RT_PCB.TRuleKind.krNetPhysical3DroutingTopology,
        RuleType.PhysicalHighSpeedDaisySimpleChains => RT_PCB.TRuleKind.krPhysicalHighSpeedDaisySimpleChains,
        RuleType.StubLength => RT_PCB.TRuleKind.krNetDaisyChainStubLengths,
        RuleType.NetPhysicalLengthsMinMax => RT_PCB.TRuleKind.krNetPhysicalLengthsMinMax,
        RuleType.NetPhysicalLengthsMatching => RT_PCB.TRuleKind.krNetPhysicalLengthsMatching,
        RuleType.MaximumViaCount => RT_PCB.TRuleKind.krNetMaximumViaCount,
        RuleType.DiffPairsRouting => RT_PCB.TRuleKind.krDiff_Pairs_Routing,
        RuleType.SMDEntry => RT_PCB.TRuleKind.krPhysicalPadEntryAngle,
        RuleType.FlightTimeMinMax => RT_PCB.TRuleKind.krFlightTimeMinMax,
        RuleType.FlightTimeMatching => RT_PCB.TRuleKind.krFlightTimeMatching,
        _ => PcbIntegrationMapper.MapRuleTypeToTRuleKind(type) is var kind && kind != RT_PCB.TRuleKind.eRule_None
            ? kind
            : RT_PCB.TRuleKind.krParallelSegmentDouble
    };

    /// <summary>
    /// There is no explicit arm for krParallelSegmentDouble; it is reached through the default arm,
    /// as is every kind neither listed here nor in the mapper's table.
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
        RT_PCB.TRuleKind.krViaStyle => RuleType.RoutingVias,
        RT_PCB.TRuleKind.krRoutingLayers => RuleType.RoutingLayers,
        RT_PCB.TRuleKind.krRoutingCornerStyle => RuleType.RoutingCorners,
        RT_PCB.TRuleKind.krRoutingCornerSize => RuleType.RoutingCornerSize,
        RT_PCB.TRuleKind.krRoutingViasUnder => RuleType.ViasUnderSMD,
        RT_PCB.TRuleKind.krRoutingViasMisc => RuleType.RoutingViasMisc,
        RT_PCB.TRuleKind.krRoutingVia => RuleType.RoutingVia,
        RT_PCB.TRuleKind.krRoutingWidth => RuleType.Width,
        RT_PCB.TRuleKind.krRoutingLayersDRC => RuleType.RoutingLayersDRC,
        RT_PCB.TRuleKind.krRoutingDiffPairsDRC => RuleType.RoutingDiffPairsDRC,
        RT_PCB.TRuleKind.krPowerDistVDRC => RuleType.PowerDistVDRC,
        RT_PCB.TRuleKind.krFanoutControlDRC => RuleType.FanoutControl,
        RT_PCB.TRuleKind.krRoutingVias => RuleType.ViaStyle,
        RT_PCB.TRuleKind.krUnroutedNet => RuleType.UnRoutedNet,
        RT_PCB.TRuleKind.krMatchedNetsLengths => RuleType.MatchedLengths,
        RT_PCB.TRuleKind.krMaxMinLength => RuleType.Length,
        RT_PCB.TRuleKind.krNetAntennae => RuleType.NetAntennae,
        RT_PCB.TRuleKind.krSmtComponentHeight => RuleType.Height,
        RT_PCB.TRuleKind.krComponentHeight => RuleType.ComponentHeight,
        RT_PCB.TRuleKind.krHoleSizeControlDRC => RuleType.HoleSize,
        RT_PCB.TRuleKind.krSmtToPlaneDRC => RuleType.SMDToPlane,
        RT_PCB.TRuleKind.krSmtNecking => RuleType.SMDNeckDown,
        RT_PCB.TRuleKind.krLayerParisGroupsDRC => RuleType.LayerPairs,
        RT_PCB.TRuleKind.krFabricationMinimumOverhangDRC => RuleType.FabricationMinimumOverhangDRC,
        RT_PCB.TRuleKind.krFabricationHoleToHoleClearanceDRC => RuleType.FabricationHoleToHoleClearanceDRC,
        RT_PCB.TRuleKind.krNetsToIgnore => RuleType.NetsToIgnore,
        RT_PCB.TRuleKind.krAssemblyTestPointStyle => RuleType.AssemblyTestPoint,
        RT_PCB.TRuleKind.krAssemblyTestPointUsage => RuleType.AssemblyTestPointUsage,
        RT_PCB.TRuleKind.krHoleToHoleClearance => RuleType.HoleToHoleClearance,
        RT_PCB.TRuleKind.krMinimumSolderMaskSliver => RuleType.MinimumSolderMaskSliver,
        RT_PCB.TRuleKind.krSilkClearance => RuleType.SilkToSilkClearance,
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
        RT_PCB.TRuleKind.krUnconnectedPin => RuleType.UnConnectedPin,
        RT_PCB.TRuleKind.krMinMaxLength => RuleType.MinMaxLength,
        RT_PCB.TRuleKind.krLayersDirections => RuleType.LayersDirections,
        RT_PCB.TRuleKind.krDaisyRoutingChains => RuleType.DaisyRoutingChains,
        RT_PCB.TRuleKind.krMaxStubDRC => RuleType.MaxStubDRC,
        RT_PCB.TRuleKind.krNetPhysical2DroutingTopology => RuleType.NetPhysical2DroutingTopology,
        RT_PCB.TRuleKind.krNetPhysical2DhighSpeedTopology => RuleType.NetPhysical2DhighSpeedTopology,
        RT_PCB.TRuleKind.krNetPhysical3DroutingTopology => RuleType.NetPhysical3DroutingTopology,
        RT_PCB.TRuleKind.krPhysicalHighSpeedDaisySimpleChains => RuleType.PhysicalHighSpeedDaisySimpleChains,
        RT_PCB.TRuleKind.krNetDaisyChainStubLengths => RuleType.StubLength,
        RT_PCB.TRuleKind.krNetPhysicalLengthsMinMax => RuleType.NetPhysicalLengthsMinMax,
        RT_PCB.TRuleKind.krNetPhysicalLengthsMatching => RuleType.NetPhysicalLengthsMatching,
        RT_PCB.TRuleKind.krNetMaximumViaCount => RuleType.MaximumViaCount,
        RT_PCB.TRuleKind.krDiff_Pairs_Routing => RuleType.DiffPairsRouting,
        RT_PCB.TRuleKind.krPhysicalPadEntryAngle => RuleType.SMDEntry,
        RT_PCB.TRuleKind.krFlightTimeMinMax => RuleType.FlightTimeMinMax,
        RT_PCB.TRuleKind.krFlightTimeMatching => RuleType.FlightTimeMatching,
        _ => MapperRuleTypes.Value.TryGetValue(kind, out var ruleType) ? ruleType : RuleType.ParallelSegmentDouble
    };

    /// <summary>
    /// The mapper's table read backwards: the first rule type (by value) of each kind.
    /// </summary>
    private static readonly Lazy<Dictionary<RT_PCB.TRuleKind, RuleType>> MapperRuleTypes = new(() =>
        Enum.GetValues(typeof(RuleType)).Cast<RuleType>()
            .GroupBy(PcbIntegrationMapper.MapRuleTypeToTRuleKind)
            .Where(group => group.Key != RT_PCB.TRuleKind.eRule_None)
            .ToDictionary(group => group.Key, group => group.First()));
}
