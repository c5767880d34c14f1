namespace ConstraintsManager.UI.Properties {
    public partial class Resources {
        
        public static string ViewModel_ObjectClearanceType_Poly {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_Poly", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_Region {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_Region", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_SMDPad {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_SMDPad", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_SplitBarrier {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_SplitBarrier", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_SplitContinuation {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_SplitContinuation", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_Text {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_Text", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_THPad {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_THPad", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_Track {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_Track", resourceCulture);
            }
        }
        
        public static string ViewModel_ObjectClearanceType_Via {
            get {
                return ResourceManager.GetString("ViewModel_ObjectClearanceType_Via", resourceCulture);
            }
        }
        
        public static string ViewModel_Ok {
            get {
                return ResourceManager.GetString("ViewModel_Ok", resourceCulture);
            }
        }
        
        public static string ViewModel_PasteMask_SmdPads {
            get {
                return ResourceManager.GetString("ViewModel_PasteMask_SmdPads", resourceCulture);
            }
        }
        
        public static string ViewModel_PasteMask_ThPads {
            get {
                return ResourceManager.GetString("ViewModel_PasteMask_ThPads", resourceCulture);
            }
        }
        
        public static string ViewModel_PasteMask_UseBottomPaste {
            get {
                return ResourceManager.GetString("ViewModel_PasteMask_UseBottomPaste", resourceCulture);
            }
        }
        
        public static string ViewModel_PasteMask_UseTopPaste {
            get {
                return ResourceManager.GetString("ViewModel_PasteMask_UseTopPaste", resourceCulture);
            }
        }
        
        public static string ViewModel_PastMaskExpansion_Tooltip {
            get {
                return ResourceManager.GetString("ViewModel_PastMaskExpansion_Tooltip", resourceCulture);
            }
        }
        
        public static string ViewModel_Physical_DiffPairClass {
            get {
                return ResourceManager.GetString("ViewModel_Physical_DiffPairClass", resourceCulture);
            }
        }
        
        public static string ViewModel_Physical_NetClass {
            get {
                return ResourceManager.GetString("ViewModel_Physical_NetClass", resourceCulture);
            }
        }
        
        public static string ViewModel_Physical_RemoveRule {
            get {
                return ResourceManager.GetString("ViewModel_Physical_RemoveRule", resourceCulture);
            }
        }
        
        public static string ViewModel_Physical_RemoveRulesFromScope {
            get {
                return ResourceManager.GetString("ViewModel_Physical_RemoveRulesFromScope", resourceCulture);
            }
        }
        
        public static string ViewModel_Physical_Title {
            get {
                return ResourceManager.GetString("ViewModel_Physical_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_Physical_xNetClass {
            get {
                return ResourceManager.GetString("ViewModel_Physical_xNetClass", resourceCulture);
            }
        }
        
        public static string ViewModel_PlaneConnectStyle_DirectConnect {
            get {
                return ResourceManager.GetString("ViewModel_PlaneConnectStyle_DirectConnect", resourceCulture);
            }
        }
        
        public static string ViewModel_PlaneConnectStyle_NoConnect {
            get {
                return ResourceManager.GetString("ViewModel_PlaneConnectStyle_NoConnect", resourceCulture);
            }
        }
        
        public static string ViewModel_PlaneConnectStyle_ReliefConnect {
            get {
                return ResourceManager.GetString("ViewModel_PlaneConnectStyle_ReliefConnect", resourceCulture);
            }
        }
        
        public static string ViewModel_PlaneRotation_FortyFiveDegrees {
            get {
                return ResourceManager.GetString("ViewModel_PlaneRotation_FortyFiveDegrees", resourceCulture);
            }
        }
        
        public static string ViewModel_PlaneRotation_NinetyDegrees {
            get {
                return ResourceManager.GetString("ViewModel_PlaneRotation_NinetyDegrees", resourceCulture);
            }
        }
        
        public static string ViewModel_PlaneRotation_OneHundredThirtyFiveDegrees {
            get {
                return ResourceManager.GetString("ViewModel_PlaneRotation_OneHundredThirtyFiveDegrees", resourceCulture);
            }
        }
        
        public static string ViewModel_PlaneRotation_ZeroDegrees {
            get {
                return ResourceManager.GetString("ViewModel_PlaneRotation_ZeroDegrees", resourceCulture);
            }
        }
        
        public static string ViewModel_PsUnits {
            get {
                return ResourceManager.GetString("ViewModel_PsUnits", resourceCulture);
            }
        }
        
        public static string ViewModel_ReadOnly {
            get {
                return ResourceManager.GetString("ViewModel_ReadOnly", resourceCulture);
            }
        }
        
        public static string ViewModel_ReadOnly_Description {
            get {
                return ResourceManager.GetString("ViewModel_ReadOnly_Description", resourceCulture);
            }
        }
        
        public static string ViewModel_ReadOnly_DescriptionWorkspace {
            get {
                return ResourceManager.GetString("ViewModel_ReadOnly_DescriptionWorkspace", resourceCulture);
            }
        }
        
        public static string ViewModel_ReadOnlySuffix {
            get {
                return ResourceManager.GetString("ViewModel_ReadOnlySuffix", resourceCulture);
            }
        }
        
        public static string ViewModel_Refresh {
            get {
                return ResourceManager.GetString("ViewModel_Refresh", resourceCulture);
            }
        }
        
        public static string ViewModel_Remove {
            get {
                return ResourceManager.GetString("ViewModel_Remove", resourceCulture);
            }
        }
        
        public static string ViewModel_RemoveClass {
            get {
                return ResourceManager.GetString("ViewModel_RemoveClass", resourceCulture);
            }
        }
        
        public static string ViewModel_RemoveDiffPair {
            get {
                return ResourceManager.GetString("ViewModel_RemoveDiffPair", resourceCulture);
            }
        }
        
        public static string ViewModel_RemovePinPair {
            get {
                return ResourceManager.GetString("ViewModel_RemovePinPair", resourceCulture);
            }
        }
        
        public static string ViewModel_RemoveXNet {
            get {
                return ResourceManager.GetString("ViewModel_RemoveXNet", resourceCulture);
            }
        }
        
        public static string ViewModel_RoomPlacementType_Bottom {
            get {
                return ResourceManager.GetString("ViewModel_RoomPlacementType_Bottom", resourceCulture);
            }
        }
        
        public static string ViewModel_RoomPlacementType_Top {
            get {
                return ResourceManager.GetString("ViewModel_RoomPlacementType_Top", resourceCulture);
            }
        }
        
        public static string ViewModel_Routing_Vias_Mode_Preferred {
            get {
                return ResourceManager.GetString("ViewModel_Routing_Vias_Mode_Preferred", resourceCulture);
            }
        }
        
        public static string ViewModel_Routing_Vias_Mode_Templates {
            get {
                return ResourceManager.GetString("ViewModel_Routing_Vias_Mode_Templates", resourceCulture);
            }
        }
        
        public static string ViewModel_Routing_Vias_PleaseSelect {
            get {
                return ResourceManager.GetString("ViewModel_Routing_Vias_PleaseSelect", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingCornerType_Corner45 {
            get {
                return ResourceManager.GetString("ViewModel_RoutingCornerType_Corner45", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingCornerType_Corner90 {
            get {
                return ResourceManager.GetString("ViewModel_RoutingCornerType_Corner90", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingCornerType_CornerRound {
            get {
                return ResourceManager.GetString("ViewModel_RoutingCornerType_CornerRound", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingTopologyType_Custom {
            get {
                return ResourceManager.GetString("ViewModel_RoutingTopologyType_Custom", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingTopologyType_DaisyChainBalanced {
            get {
                return ResourceManager.GetString("ViewModel_RoutingTopologyType_DaisyChainBalanced", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingTopologyType_DaisyChainMidDriven {
            get {
                return ResourceManager.GetString("ViewModel_RoutingTopologyType_DaisyChainMidDriven", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingTopologyType_DaisyChainSimple {
            get {
                return ResourceManager.GetString("ViewModel_RoutingTopologyType_DaisyChainSimple", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingTopologyType_Horizontal {
            get {
                return ResourceManager.GetString("ViewModel_RoutingTopologyType_Horizontal", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingTopologyType_Shortest {
            get {
                return ResourceManager.GetString("ViewModel_RoutingTopologyType_Shortest", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingTopologyType_Starburst {
            get {
                return ResourceManager.GetString("ViewModel_RoutingTopologyType_Starburst", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingTopologyType_Vertical {
            get {
                return ResourceManager.GetString("ViewModel_RoutingTopologyType_Vertical", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingViaType_MinMax {
            get {
                return ResourceManager.GetString("ViewModel_RoutingViaType_MinMax", resourceCulture);
            }
        }
        
        public static string ViewModel_RoutingViaType_Template {
            get {
                return ResourceManager.GetString("ViewModel_RoutingViaType_Template", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Actual {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Actual", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Advanced {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Advanced", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AggregationRuleNameFormat {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AggregationRuleNameFormat", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AirGap {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AirGap", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AirGapWidth {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AirGapWidth", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_All {
            get {
                return ResourceManager.GetString("ViewModel_Rule_All", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllConnection {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllConnection", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllDifferentialPair {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllDifferentialPair", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllLayers {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllLayers", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllLayerSet {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllLayerSet", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllLayerSets {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllLayerSets", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllNet {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllNet", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Allow {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Allow", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllowedOrientations {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllowedOrientations", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllowedSide {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllowedSide", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllowModified {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllowModified", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllowMoreTestpointsUnderscore {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllowMoreTestpointsUnderscore", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllowRouting {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllowRouting", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllowShelved {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllowShelved", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllowShortCircuit {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllowShortCircuit", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllowStackedMicroVias {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllowStackedMicroVias", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllowTestpointUnderComponent {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllowTestpointUnderComponent", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllowViasUnderSMDPads {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllowViasUnderSMDPads", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllRooms {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllRooms", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllStyle {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllxNets {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllxNets", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AllxSignals {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AllxSignals", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Angle {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Angle", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AnyAngel {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AnyAngel", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_AnyNet {
            get {
                return ResourceManager.GetString("ViewModel_Rule_AnyNet", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ApplyToPolygonPour {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ApplyToPolygonPour", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_BackDrillOverSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_BackDrillOverSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_BgaDirection {
            get {
                return ResourceManager.GetString("ViewModel_Rule_BgaDirection", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_BgaFanoutViaMode {
            get {
                return ResourceManager.GetString("ViewModel_Rule_BgaFanoutViaMode", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_BoardEdgeClearance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_BoardEdgeClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_BondFingerMargin {
            get {
                return ResourceManager.GetString("ViewModel_Rule_BondFingerMargin", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_BondFingerSpace {
            get {
                return ResourceManager.GetString("ViewModel_Rule_BondFingerSpace", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Bottom {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Bottom", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_BottomLayer {
            get {
                return ResourceManager.GetString("ViewModel_Rule_BottomLayer", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_CheckClearanceByComponentBoundary {
            get {
                return ResourceManager.GetString("ViewModel_Rule_CheckClearanceByComponentBoundary", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_CheckForIncompleteConnections {
            get {
                return ResourceManager.GetString("ViewModel_Rule_CheckForIncompleteConnections", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_CheckTracksOnly {
            get {
                return ResourceManager.GetString("ViewModel_Rule_CheckTracksOnly", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ChkForIncomplete {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ChkForIncomplete", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Class {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Class", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Clearance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Clearance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Clearance_ConstraintSet {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Clearance_ConstraintSet", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ClearanceCheckingMode {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ClearanceCheckingMode", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ClearanceDescription {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ClearanceDescription", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Clearances {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Clearances", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ColonSpace {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ColonSpace", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Comment {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Comment", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ComponentBodyClearance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ComponentBodyClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ComponentLocked {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ComponentLocked", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ComponentsLocked {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ComponentsLocked", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Conductors {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Conductors", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ConductorWidth {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ConductorWidth", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ConnectStyle {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ConnectStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ConstantLevel {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ConstantLevel", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ConstraintSet {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ConstraintSet", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Corner {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Corner", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_CreepageDistance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_CreepageDistance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Delay {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Delay", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DelayTolerance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DelayTolerance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DelayUnits {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DelayUnits", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Description {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Description", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DifferentDiffPairsOnly {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DifferentDiffPairsOnly", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DifferentNetsOnly {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DifferentNetsOnly", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DiffPairs_ConstraintSet {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DiffPairs_ConstraintSet", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Direction {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Direction", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DirectionFromPad {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DirectionFromPad", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Disabled {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Disabled", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Distance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Distance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DistanceToPadHoleCenters {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DistanceToPadHoleCenters", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DistanceToViaHoleCenters {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DistanceToViaHoleCenters", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DoNotCheckComponentsWithout3DBody {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DoNotCheckComponentsWithout3DBody", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DontCareUnderscore {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DontCareUnderscore", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DynamicPhaseDelayTolerance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DynamicPhaseDelayTolerance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DynamicPhaseMatching {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DynamicPhaseMatching", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_DynamicPhaseTolerance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_DynamicPhaseTolerance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Enabled {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Enabled", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_EnabledLayers {
            get {
                return ResourceManager.GetString("ViewModel_Rule_EnabledLayers", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_EnforceLayerPairsSettings {
            get {
                return ResourceManager.GetString("ViewModel_Rule_EnforceLayerPairsSettings", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_EnforceSettings {
            get {
                return ResourceManager.GetString("ViewModel_Rule_EnforceSettings", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ExcludePadViaVoids {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ExcludePadViaVoids", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Expansion {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Expansion", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ExpansionBottom {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ExpansionBottom", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ExpansionTop {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ExpansionTop", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_FanoutDirection {
            get {
                return ResourceManager.GetString("ViewModel_Rule_FanoutDirection", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_FanoutStyle {
            get {
                return ResourceManager.GetString("ViewModel_Rule_FanoutStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ForParallelGap {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ForParallelGap", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_FromEdge {
            get {
                return ResourceManager.GetString("ViewModel_Rule_FromEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Gap {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Gap", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Grid {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Grid", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_GridSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_GridSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_GroupMatchedLengths {
            get {
                return ResourceManager.GetString("ViewModel_Rule_GroupMatchedLengths", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_HighLevel {
            get {
                return ResourceManager.GetString("ViewModel_Rule_HighLevel", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_HoleSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_HoleSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_IgnoreInternalLayers {
            get {
                return ResourceManager.GetString("ViewModel_Rule_IgnoreInternalLayers", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_IgnorePadToPadClearance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_IgnorePadToPadClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Impedance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Impedance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ImpedanceProfile {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ImpedanceProfile", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Infinite {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Infinite", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_InnerLayers {
            get {
                return ResourceManager.GetString("ViewModel_Rule_InnerLayers", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Kind {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Kind", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Layer {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Layer", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_LayerChecking {
            get {
                return ResourceManager.GetString("ViewModel_Rule_LayerChecking", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Layers {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Layers", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Length {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Length", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_LengthUnits {
            get {
                return ResourceManager.GetString("ViewModel_Rule_LengthUnits", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Library {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Library", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Limit {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Limit", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_LowLevel {
            get {
                return ResourceManager.GetString("ViewModel_Rule_LowLevel", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MatchingDistance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MatchingDistance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Max {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Max", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxDiffPairGap {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxDiffPairGap", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxDiffPairWidth {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxDiffPairWidth", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxGap {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxGap", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxHoleSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxHoleSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxImpedance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxImpedance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Maximum {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Maximum", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaximumDelay {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaximumDelay", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaximumDiameter {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaximumDiameter", resourceCulture);
            }
        }
    }
}
