/*
 * Copies rule data without the caller knowing its concrete class. Each RuleType value is mapped to
 * the data class that holds that kind of rule, and the generic CloneRule<T> overload is called
 * with that class. The classes come from the electrical, high-speed, manufacturing, mask,
 * placement, plane, routing, signal-integrity, SMT and testpoint rule namespaces imported above.
 * The result is nullable, so callers must handle a rule type the switch does not list. Such a rule
 * yields null instead of an exception.
 */
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Module.DataModels.Rules.Electrical;
using ConstraintsManager.Module.DataModels.Rules.HighSpeed;
using ConstraintsManager.Module.DataModels.Rules.Manufacturing;
using ConstraintsManager.Module.DataModels.Rules.Mask;
using ConstraintsManager.Module.DataModels.Rules.Placement;
using ConstraintsManager.Module.DataModels.Rules.Plane;
using ConstraintsManager.Module.DataModels.Rules.Routing;
using ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Module.DataModels.Rules.SMT;
using ConstraintsManager.Module.DataModels.Rules.Testpoints;

namespace ConstraintsManager.Module.Helpers;
public static partial class RuleDataHelper
{
    /// <summary>
    /// Сделать копию правила
    /// </summary>
    public static IRuleData? CloneRule(this IRuleData ruleData)
    {
        // Each arm picks the concrete type from the rule's own RuleType. For example, a rule
        // reporting RuleType.Width goes to CloneRule<WidthData>(), and RuleType.DiffPairsRouting
        // goes to CloneRule<DiffPairsRoutingData>(). A new RuleType member needs its own arm here.
        // Without one, it falls to the discard arm and cloning returns null with no error. The
        // enum names and class names do not always match letter for letter: AssemblyTestPoint maps
        // to AssemblyTestpointData. So when adding or checking an arm, compare each name pair by
        // hand rather than by pattern.
        return ruleData.RuleType switch
        {
            RuleType.Clearance => ruleData.CloneRule<ClearanceData>(),
            RuleType.PhysicalClearance => ruleData.CloneRule<PhysicalClearanceData>(),
            RuleType.SameNetClearance => ruleData.CloneRule<SameNetClearanceData>(),
            RuleType.RoutingNeckDown => ruleData.CloneRule<RoutingNeckDownData>(),
            RuleType.RoutingVias => ruleData.CloneRule<RoutingViasData>(),
            RuleType.Width => ruleData.CloneRule<WidthData>(),
            RuleType.PolygonConnectStyle => ruleData.CloneRule<PolygonConnectStyleData>(),
            RuleType.MaxMinImpedance => ruleData.CloneRule<MaxMinImpedanceData>(),
            RuleType.Length => ruleData.CloneRule<LengthData>(),
            RuleType.MaximumViaCount => ruleData.CloneRule<MaximumViaCountData>(),
            RuleType.StubLength => ruleData.CloneRule<StubLengthData>(),
            RuleType.RoutingTopology => ruleData.CloneRule<RoutingTopologyData>(),
            RuleType.RoutingLayers => ruleData.CloneRule<RoutingLayersData>(),
            RuleType.BackDrilling => ruleData.CloneRule<BackDrillingData>(),
            RuleType.ShortCircuit => ruleData.CloneRule<ShortCircuitData>(),
            RuleType.UnRoutedNet => ruleData.CloneRule<UnRoutedNetData>(),
            RuleType.UnConnectedPin => ruleData.CloneRule<UnConnectedPinData>(),
            RuleType.UnpouredPolygon => ruleData.CloneRule<UnpouredPolygonData>(),
            RuleType.Creepage => ruleData.CloneRule<CreepageData>(),
            RuleType.ParallelSegment => ruleData.CloneRule<ParallelSegmentData>(),
            RuleType.MatchedLengths => ruleData.CloneRule<MatchedLengthsData>(),
            RuleType.ViasUnderSMD => ruleData.CloneRule<ViasUnderSMDData>(),
            RuleType.ReturnPath => ruleData.CloneRule<ReturnPathData>(),
            RuleType.RoutingPriority => ruleData.CloneRule<RoutingPriorityData>(),
            RuleType.RoutingCorners => ruleData.CloneRule<RoutingCornersData>(),
            RuleType.FanoutControl => ruleData.CloneRule<FanoutControlData>(),
            RuleType.Wirebond => ruleData.CloneRule<WirebondData>(),
            RuleType.PlaneClearance => ruleData.CloneRule<PlaneClearanceData>(),
            RuleType.PowerPlaneConnectStyle => ruleData.CloneRule<PowerPlaneConnectStyleData>(),
            RuleType.SolderMaskExpansion => ruleData.CloneRule<SolderMaskExpansionData>(),
            RuleType.PasteMaskExpansion => ruleData.CloneRule<PasteMaskExpansionData>(),
            RuleType.MinimumAnnularRing => ruleData.CloneRule<MinimumAnnularRingData>(),
            RuleType.AcuteAngle => ruleData.CloneRule<AcuteAngleData>(),
            RuleType.HoleSize => ruleData.CloneRule<HoleSizeData>(),
            RuleType.LayerPairs => ruleData.CloneRule<LayerPairsData>(),
            RuleType.HoleToHoleClearance => ruleData.CloneRule<HoleToHoleClearanceData>(),
            RuleType.MinimumSolderMaskSliver => ruleData.CloneRule<MinimumSolderMaskSliverData>(),
            RuleType.SilkToSolderMaskClearance => ruleData.CloneRule<SilkToSolderMaskClearanceData>(),
            RuleType.SilkToSilkClearance => ruleData.CloneRule<SilkToSilkClearanceData>(),
            RuleType.NetAntennae => ruleData.CloneRule<NetAntennaeData>(),
            RuleType.BoardOutlineClearance => ruleData.CloneRule<BoardOutlineClearanceData>(),
            RuleType.RoomDefinition => ruleData.CloneRule<RoomDefinitionData>(),
            RuleType.ComponentClearance => ruleData.CloneRule<ComponentClearanceData>(),
            RuleType.ComponentOrientations => ruleData.CloneRule<ComponentOrientationsData>(),
            RuleType.PermittedLayers => ruleData.CloneRule<PermittedLayersData>(),
            RuleType.NetsToIgnore => ruleData.CloneRule<NetsToIgnoreData>(),
            RuleType.Height => ruleData.CloneRule<HeightData>(),
            RuleType.SMDToCorner => ruleData.CloneRule<SMDToCornerData>(),
            RuleType.SMDToPlane => ruleData.CloneRule<SMDToPlaneData>(),
            RuleType.SMDNeckDown => ruleData.CloneRule<SMDNeckDownData>(),
            RuleType.SMDEntry => ruleData.CloneRule<SMDEntryData>(),
            RuleType.SignalStimulus => ruleData.CloneRule<SignalStimulusData>(),
            RuleType.OvershootFalling => ruleData.CloneRule<OvershootFallingData>(),
            RuleType.OvershootRising => ruleData.CloneRule<OvershootRisingData>(),
            RuleType.UndershootFalling => ruleData.CloneRule<UndershootFallingData>(),
            RuleType.UndershootRising => ruleData.CloneRule<UndershootRisingData>(),
            RuleType.SignalTopValue => ruleData.CloneRule<SignalTopValueData>(),
            RuleType.SignalBaseValue => ruleData.CloneRule<SignalBaseValueData>(),
            RuleType.FlightTimeFalling => ruleData.CloneRule<FlightTimeFallingData>(),
            RuleType.FlightTimeRising => ruleData.CloneRule<FlightTimeRisingData>(),
            RuleType.SlopeFalling => ruleData.CloneRule<SlopeFallingData>(),
            RuleType.SlopeRising => ruleData.CloneRule<SlopeRisingData>(),
            RuleType.SupplyNets => ruleData.CloneRule<SupplyNetsData>(),
            RuleType.FabricationTestpoint => ruleData.CloneRule<FabricationTestpointData>(),
            RuleType.FabricationTestPointUsage => ruleData.CloneRule<FabricationTestPointUsageData>(),
            RuleType.AssemblyTestPoint => ruleData.CloneRule<AssemblyTestpointData>(),
            RuleType.AssemblyTestPointUsage => ruleData.CloneRule<AssemblyTestPointUsageData>(),
            RuleType.DiffPairsRouting => ruleData.CloneRule<DiffPairsRoutingData>(),
            RuleType.ZAxisClearance => ruleData.CloneRule<ZAxisClearanceData>(),
            _ => null
        };
    }
}
