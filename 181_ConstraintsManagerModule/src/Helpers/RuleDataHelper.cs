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
        // Each supported rule type maps to its concrete data class for the generic clone. A type
        // with no entry gives null, so callers must handle a null result. A new rule type needs
        // its own entry here or it cannot be copied.
        return ruleData.RuleType switch
        {
            RuleType.ClearanceType => ruleData.CloneRule<ClearanceData>(),
            RuleType.PhysicalClearanceType => ruleData.CloneRule<PhysicalClearanceData>(),
            RuleType.SameNetClearanceType => ruleData.CloneRule<SameNetClearanceData>(),
            RuleType.RoutingNeckDownType => ruleData.CloneRule<RoutingNeckDownData>(),
            RuleType.RoutingViasType => ruleData.CloneRule<RoutingViasData>(),
            RuleType.WidthType => ruleData.CloneRule<WidthData>(),
            RuleType.PolygonConnectStyleType => ruleData.CloneRule<PolygonConnectStyleData>(),
            RuleType.MaxMinImpedanceType => ruleData.CloneRule<MaxMinImpedanceData>(),
            RuleType.LengthType => ruleData.CloneRule<LengthData>(),
            RuleType.MaximumViaCountType => ruleData.CloneRule<MaximumViaCountData>(),
            RuleType.StubLengthType => ruleData.CloneRule<StubLengthData>(),
            RuleType.RoutingTopologyType => ruleData.CloneRule<RoutingTopologyData>(),
            RuleType.RoutingLayersType => ruleData.CloneRule<RoutingLayersData>(),
            RuleType.BackDrillingType => ruleData.CloneRule<BackDrillingData>(),
            RuleType.ShortCircuitType => ruleData.CloneRule<ShortCircuitData>(),
            RuleType.UnRoutedNetType => ruleData.CloneRule<UnRoutedNetData>(),
            RuleType.UnConnectedPinType => ruleData.CloneRule<UnConnectedPinData>(),
            RuleType.UnpouredPolygonType => ruleData.CloneRule<UnpouredPolygonData>(),
            RuleType.CreepageType => ruleData.CloneRule<CreepageData>(),
            RuleType.ParallelSegmentType => ruleData.CloneRule<ParallelSegmentData>(),
            RuleType.MatchedLengthsType => ruleData.CloneRule<MatchedLengthsData>(),
            RuleType.ViasUnderSMDType => ruleData.CloneRule<ViasUnderSMDData>(),
            RuleType.ReturnPathType => ruleData.CloneRule<ReturnPathData>(),
            RuleType.RoutingPriorityType => ruleData.CloneRule<RoutingPriorityData>(),
            RuleType.RoutingCornersType => ruleData.CloneRule<RoutingCornersData>(),
            RuleType.FanoutControlType => ruleData.CloneRule<FanoutControlData>(),
            RuleType.WirebondType => ruleData.CloneRule<WirebondData>(),
            RuleType.PlaneClearanceType => ruleData.CloneRule<PlaneClearanceData>(),
            RuleType.PowerPlaneConnectStyleType => ruleData.CloneRule<PowerPlaneConnectStyleData>(),
            RuleType.SolderMaskExpansionType => ruleData.CloneRule<SolderMaskExpansionData>(),
            RuleType.PasteMaskExpansionType => ruleData.CloneRule<PasteMaskExpansionData>(),
            RuleType.MinimumAnnularRingType => ruleData.CloneRule<MinimumAnnularRingData>(),
            RuleType.AcuteAngleType => ruleData.CloneRule<AcuteAngleData>(),
            RuleType.HoleSizeType => ruleData.CloneRule<HoleSizeData>(),
            RuleType.LayerPairsType => ruleData.CloneRule<LayerPairsData>(),
            RuleType.HoleToHoleClearanceType => ruleData.CloneRule<HoleToHoleClearanceData>(),
            RuleType.MinimumSolderMaskSliverType => ruleData.CloneRule<MinimumSolderMaskSliverData>(),
            RuleType.SilkToSolderMaskClearanceType => ruleData.CloneRule<SilkToSolderMaskClearanceData>(),
            RuleType.SilkToSilkClearanceType => ruleData.CloneRule<SilkToSilkClearanceData>(),
            RuleType.NetAntennaeType => ruleData.CloneRule<NetAntennaeData>(),
            RuleType.BoardOutlineClearanceType => ruleData.CloneRule<BoardOutlineClearanceData>(),
            RuleType.RoomDefinitionType => ruleData.CloneRule<RoomDefinitionData>(),
            RuleType.ComponentClearanceType => ruleData.CloneRule<ComponentClearanceData>(),
            RuleType.ComponentOrientationsType => ruleData.CloneRule<ComponentOrientationsData>(),
            RuleType.PermittedLayersType => ruleData.CloneRule<PermittedLayersData>(),
            RuleType.NetsToIgnoreType => ruleData.CloneRule<NetsToIgnoreData>(),
            RuleType.HeightType => ruleData.CloneRule<HeightData>(),
            RuleType.SMDToCornerType => ruleData.CloneRule<SMDToCornerData>(),
            RuleType.SMDToPlaneType => ruleData.CloneRule<SMDToPlaneData>(),
            RuleType.SMDNeckDownType => ruleData.CloneRule<SMDNeckDownData>(),
            RuleType.SMDEntryType => ruleData.CloneRule<SMDEntryData>(),
            RuleType.SignalStimulusType => ruleData.CloneRule<SignalStimulusData>(),
            RuleType.OvershootFallingEdgeType => ruleData.CloneRule<OvershootFallingData>(),
            RuleType.OvershootRisingEdgeType => ruleData.CloneRule<OvershootRisingData>(),
            RuleType.UndershootFallingEdgeType => ruleData.CloneRule<UndershootFallingData>(),
            RuleType.UndershootRisingEdgeType => ruleData.CloneRule<UndershootRisingData>(),
            RuleType.SignalTopValueType => ruleData.CloneRule<SignalTopValueData>(),
            RuleType.SignalBaseValueType => ruleData.CloneRule<SignalBaseValueData>(),
            RuleType.FlightTimeFallingType => ruleData.CloneRule<FlightTimeFallingData>(),
            RuleType.FlightTimeRisingType => ruleData.CloneRule<FlightTimeRisingData>(),
            RuleType.SlopeFallingEdgeType => ruleData.CloneRule<SlopeFallingData>(),
            RuleType.SlopeRisingEdgeType => ruleData.CloneRule<SlopeRisingData>(),
            RuleType.SupplyNetsType => ruleData.CloneRule<SupplyNetsData>(),
            RuleType.FabricationTestpointType => ruleData.CloneRule<FabricationTestpointData>(),
            RuleType.FabricationTestPointUsageType => ruleData.CloneRule<FabricationTestPointUsageData>(),
            RuleType.AssemblyTestpointType => ruleData.CloneRule<AssemblyTestpointData>(),
            RuleType.AssemblyTestPointUsageType => ruleData.CloneRule<AssemblyTestPointUsageData>(),
            RuleType.DiffPairsRoutingType => ruleData.CloneRule<DiffPairsRoutingData>(),
            RuleType.ZAxisClearanceType => ruleData.CloneRule<ZAxisClearanceData>(),
            _ => null
        };
    }
}
