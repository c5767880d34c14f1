namespace ConstraintsManager.UI.Properties {
    public partial class Resources {
        
        public static string UndoCmdDesc_ResetToDefault {
            get {
                return ResourceManager.GetString("UndoCmdDesc_ResetToDefault", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsMaxGap {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsMaxGap", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsMaxGapForLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsMaxGapForLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsMaxUncopuledLength {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsMaxUncopuledLength", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsMaxWidth {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsMaxWidth", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsMaxWidthForLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsMaxWidthForLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsMinGap {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsMinGap", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsMinGapForLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsMinGapForLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsMinWidth {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsMinWidth", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsMinWidthForLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsMinWidthForLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsPreferredGap {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsPreferredGap", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsPreferredGapForLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsPreferredGapForLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsPreferredWidth {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsPreferredWidth", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_DiffPairsPreferredWidthForLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_DiffPairsPreferredWidthForLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_FanoutDirection {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_FanoutDirection", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_FanoutDirectionFromPad {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_FanoutDirectionFromPad", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_FanoutStyle {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_FanoutStyle", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_FanoutViaPlacementMode {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_FanoutViaPlacementMode", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_RoutingCornersCornerType {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_RoutingCornersCornerType", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_RoutingCornersMaxSetback {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_RoutingCornersMaxSetback", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_RoutingCornersMinSetback {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_RoutingCornersMinSetback", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_RoutingLayersAllowRouting {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_RoutingLayersAllowRouting", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_RoutingPriority {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_RoutingPriority", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_RoutingTopology {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_RoutingTopology", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_RoutingTopologyRemoveNonExistingXSignalScopes {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_RoutingTopologyRemoveNonExistingXSignalScopes", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_WireBondingFingerMargin {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_WireBondingFingerMargin", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_WireBondingFingerSpace {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_WireBondingFingerSpace", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_WireBondingMaxWireLength {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_WireBondingMaxWireLength", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_WireBondingMinWireLength {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_WireBondingMinWireLength", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Routing_WireBondingWireToWire {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Routing_WireBondingWireToWire", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RuleComment {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RuleComment", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RuleScope2Expression {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RuleScope2Expression", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RuleScopeExpression {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RuleScopeExpression", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_SaveConstraintSet {
            get {
                return ResourceManager.GetString("UndoCmdDesc_SaveConstraintSet", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_BaseValueMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_BaseValueMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_FlightTimeFallingEdgeMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_FlightTimeFallingEdgeMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_FlightTimeRisingEdgeMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_FlightTimeRisingEdgeMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_ImpedanceMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_ImpedanceMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_ImpedanceMinimum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_ImpedanceMinimum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_OvershootFallingEdgeMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_OvershootFallingEdgeMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_OvershootRisingEdgeMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_OvershootRisingEdgeMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_SlopeFallingEdgeMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_SlopeFallingEdgeMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_SlopeRisingEdgeMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_SlopeRisingEdgeMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_StimulusKind {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_StimulusKind", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_StimulusPeriodTime {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_StimulusPeriodTime", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_StimulusStartLevel {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_StimulusStartLevel", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_StimulusStartTime {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_StimulusStartTime", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_StimulusStopTime {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_StimulusStopTime", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_SupplyNetsVoltage {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_SupplyNetsVoltage", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_TopValueMinimum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_TopValueMinimum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_UndershootFallingEdgeMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_UndershootFallingEdgeMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Signal_UndershootRisingEdgeMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Signal_UndershootRisingEdgeMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_SMT_SMDNeckDownDistance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_SMT_SMDNeckDownDistance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_SMT_SMDToCornerDistance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_SMT_SMDToCornerDistance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_SMT_SMDToEntryAngle {
            get {
                return ResourceManager.GetString("UndoCmdDesc_SMT_SMDToEntryAngle", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_SMT_SMDToEntryCorner {
            get {
                return ResourceManager.GetString("UndoCmdDesc_SMT_SMDToEntryCorner", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_SMT_SMDToEntrySide {
            get {
                return ResourceManager.GetString("UndoCmdDesc_SMT_SMDToEntrySide", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_SMT_SMDToPlaneDistance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_SMT_SMDToPlaneDistance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyAllowBottomSide {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyAllowBottomSide", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyAllowMore {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyAllowMore", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyAllowTopSide {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyAllowTopSide", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyAllowUnderComponent {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyAllowUnderComponent", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyBoardEdgeClearance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyBoardEdgeClearance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyComponentBodyClearance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyComponentBodyClearance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyDistanceToPadHole {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyDistanceToPadHole", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyDistanceToViaHole {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyDistanceToViaHole", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyGridOriginX {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyGridOriginX", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyGridOriginY {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyGridOriginY", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyGridSize {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyGridSize", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyGridTolerance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyGridTolerance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyIsIgnored {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyIsIgnored", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyIsProhibited {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyIsProhibited", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyIsRequired {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyIsRequired", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyIsRequiredAtLeafs {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyIsRequiredAtLeafs", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyMaxHole {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyMaxHole", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyMaxSize {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyMaxSize", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyMinHole {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyMinHole", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyMinInterSpacing {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyMinInterSpacing", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyMinSize {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyMinSize", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyPreferredHole {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyPreferredHole", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyPreferredSize {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyPreferredSize", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyTestPoints {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyTestPoints", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_AssemblyUseGrid {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_AssemblyUseGrid", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationAllowBottomSide {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationAllowBottomSide", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationAllowMore {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationAllowMore", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationAllowTopSide {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationAllowTopSide", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationAllowUnderComponent {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationAllowUnderComponent", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationBoardEdgeClearance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationBoardEdgeClearance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationComponentBodyClearance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationComponentBodyClearance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationDistanceToPadHole {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationDistanceToPadHole", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationDistanceToViaHole {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationDistanceToViaHole", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationGridOriginX {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationGridOriginX", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationGridOriginY {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationGridOriginY", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationGridSize {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationGridSize", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationGridTolerance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationGridTolerance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationIsIgnored {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationIsIgnored", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationIsProhibited {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationIsProhibited", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationIsRequired {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationIsRequired", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationIsRequiredAtLeafs {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationIsRequiredAtLeafs", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationMaxHole {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationMaxHole", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationMaxSize {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationMaxSize", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationMinHole {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationMinHole", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationMinInterSpacing {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationMinInterSpacing", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationMinSize {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationMinSize", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationPreferredHole {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationPreferredHole", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationPreferredSize {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationPreferredSize", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationTestPoints {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationTestPoints", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_TestPoint_FabricationUseGrid {
            get {
                return ResourceManager.GetString("UndoCmdDesc_TestPoint_FabricationUseGrid", resourceCulture);
            }
        }
        
        public static string ViewModel_Add {
            get {
                return ResourceManager.GetString("ViewModel_Add", resourceCulture);
            }
        }
        
        public static string ViewModel_Add_Net_Class {
            get {
                return ResourceManager.GetString("ViewModel_Add_Net_Class", resourceCulture);
            }
        }
        
        public static string ViewModel_Add_Net_Class_FilteringIsActive {
            get {
                return ResourceManager.GetString("ViewModel_Add_Net_Class_FilteringIsActive", resourceCulture);
            }
        }
        
        public static string ViewModel_AddClass {
            get {
                return ResourceManager.GetString("ViewModel_AddClass", resourceCulture);
            }
        }
        
        public static string ViewModel_AddGroup {
            get {
                return ResourceManager.GetString("ViewModel_AddGroup", resourceCulture);
            }
        }
        
        public static string ViewModel_AddSelected_To_Class {
            get {
                return ResourceManager.GetString("ViewModel_AddSelected_To_Class", resourceCulture);
            }
        }
        
        public static string ViewModel_AddSelectedToClass {
            get {
                return ResourceManager.GetString("ViewModel_AddSelectedToClass", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_AddAdvancedRule {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_AddAdvancedRule", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_AdvancedRules {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_AdvancedRules", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_BasicRules {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_BasicRules", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_ClearancesMatrix {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_ClearancesMatrix", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_DisableAdvanced {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_DisableAdvanced", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_DisableAllAdvanced {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_DisableAllAdvanced", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_EmptySelection_Message {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_EmptySelection_Message", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_EnableAdvanced {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_EnableAdvanced", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_EnableAllAdvanced {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_EnableAllAdvanced", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_ExportAllRules {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_ExportAllRules", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_ExportSelectedRules {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_ExportSelectedRules", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_ExportTypeRules {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_ExportTypeRules", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_GoToClearancesMatrix {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_GoToClearancesMatrix", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_ImportRules {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_ImportRules", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_NameColumn {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_NameColumn", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_PriorityColumn {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_PriorityColumn", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_RemoveAdvanced {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_RemoveAdvanced", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_RemoveAdvancedRule {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_RemoveAdvancedRule", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_RemoveAllAdvanced {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_RemoveAllAdvanced", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_RemoveMultipleAdvancedRules {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_RemoveMultipleAdvancedRules", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_RuleClass {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_RuleClass", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_Title {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_AllRules_WhereObjectMatches {
            get {
                return ResourceManager.GetString("ViewModel_AllRules_WhereObjectMatches", resourceCulture);
            }
        }
        
        public static string ViewModel_BGAFanoutDirection_In {
            get {
                return ResourceManager.GetString("ViewModel_BGAFanoutDirection_In", resourceCulture);
            }
        }
        
        public static string ViewModel_BGAFanoutDirection_NE {
            get {
                return ResourceManager.GetString("ViewModel_BGAFanoutDirection_NE", resourceCulture);
            }
        }
        
        public static string ViewModel_BGAFanoutDirection_NW {
            get {
                return ResourceManager.GetString("ViewModel_BGAFanoutDirection_NW", resourceCulture);
            }
        }
        
        public static string ViewModel_BGAFanoutDirection_Out {
            get {
                return ResourceManager.GetString("ViewModel_BGAFanoutDirection_Out", resourceCulture);
            }
        }
        
        public static string ViewModel_BGAFanoutDirection_SE {
            get {
                return ResourceManager.GetString("ViewModel_BGAFanoutDirection_SE", resourceCulture);
            }
        }
        
        public static string ViewModel_BGAFanoutDirection_SW {
            get {
                return ResourceManager.GetString("ViewModel_BGAFanoutDirection_SW", resourceCulture);
            }
        }
        
        public static string ViewModel_BgaFanoutViaMode_Centered {
            get {
                return ResourceManager.GetString("ViewModel_BgaFanoutViaMode_Centered", resourceCulture);
            }
        }
        
        public static string ViewModel_BgaFanoutViaMode_Closest {
            get {
                return ResourceManager.GetString("ViewModel_BgaFanoutViaMode_Closest", resourceCulture);
            }
        }
        
        public static string ViewModel_Cancel {
            get {
                return ResourceManager.GetString("ViewModel_Cancel", resourceCulture);
            }
        }
        
        public static string ViewModel_Class_Add {
            get {
                return ResourceManager.GetString("ViewModel_Class_Add", resourceCulture);
            }
        }
        
        public static string ViewModel_Class_ClassExplorer {
            get {
                return ResourceManager.GetString("ViewModel_Class_ClassExplorer", resourceCulture);
            }
        }
        
        public static string ViewModel_Class_ClassType {
            get {
                return ResourceManager.GetString("ViewModel_Class_ClassType", resourceCulture);
            }
        }
        
        public static string ViewModel_Class_DefaultName {
            get {
                return ResourceManager.GetString("ViewModel_Class_DefaultName", resourceCulture);
            }
        }
        
        public static string ViewModel_Class_Delete {
            get {
                return ResourceManager.GetString("ViewModel_Class_Delete", resourceCulture);
            }
        }
        
        public static string ViewModel_Class_Name {
            get {
                return ResourceManager.GetString("ViewModel_Class_Name", resourceCulture);
            }
        }
        
        public static string ViewModel_Class_Rename {
            get {
                return ResourceManager.GetString("ViewModel_Class_Rename", resourceCulture);
            }
        }
        
        public static string ViewModel_Classes {
            get {
                return ResourceManager.GetString("ViewModel_Classes", resourceCulture);
            }
        }
    }
}
