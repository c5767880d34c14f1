namespace ConstraintsManager.UI.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string ViewModel_RuleGroup_Routing {
            get {
                return ResourceManager.GetString("ViewModel_RuleGroup_Routing", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleGroup_SignalIntegrity {
            get {
                return ResourceManager.GetString("ViewModel_RuleGroup_SignalIntegrity", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleGroup_SMT {
            get {
                return ResourceManager.GetString("ViewModel_RuleGroup_SMT", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleGroup_TestPoint {
            get {
                return ResourceManager.GetString("ViewModel_RuleGroup_TestPoint", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleGroup_Unknown {
            get {
                return ResourceManager.GetString("ViewModel_RuleGroup_Unknown", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_AcuteAngle {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_AcuteAngle", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_AssyTestPointStyle {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_AssyTestPointStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_AssyTestPointUsage {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_AssyTestPointUsage", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_BackDrilling {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_BackDrilling", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_BoardOutlineClearance {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_BoardOutlineClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_Clearance {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_Clearance", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_ComponentClearance {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_ComponentClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_ComponentRotations {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_ComponentRotations", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_ConfinementConstraint {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_ConfinementConstraint", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_Creepage {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_Creepage", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_DifferentialPairs {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_DifferentialPairs", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_DifferentialPairsRouting {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_DifferentialPairsRouting", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_EmptySelectionDescription {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_EmptySelectionDescription", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_EmptySelectionTitle {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_EmptySelectionTitle", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_FanoutControl {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_FanoutControl", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_FlightTimeFallingEdge {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_FlightTimeFallingEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_FlightTimeRisingEdge {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_FlightTimeRisingEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_HoleToHoleClearance {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_HoleToHoleClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_LayerPair {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_LayerPair", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_LayerStack {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_LayerStack", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_Length {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_Length", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_MatchedLengths {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_MatchedLengths", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_MaximumViaCount {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_MaximumViaCount", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_MaxMinHeight {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_MaxMinHeight", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_MaxMinHoleSize {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_MaxMinHoleSize", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_MaxMinImpedance {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_MaxMinImpedance", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_MaxSlopeFallingEdge {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_MaxSlopeFallingEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_MaxSlopeRisingEdge {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_MaxSlopeRisingEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_MinimumAnnularRing {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_MinimumAnnularRing", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_MinimumSolderMaskSliver {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_MinimumSolderMaskSliver", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_ModifiedPolygon {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_ModifiedPolygon", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_NetAntennae {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_NetAntennae", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_NetsToIgnore {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_NetsToIgnore", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_OvershootFallingEdge {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_OvershootFallingEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_OvershootRisingEdge {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_OvershootRisingEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_ParallelSegment {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_ParallelSegment", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_PasteMaskExpansion {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_PasteMaskExpansion", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_PermittedLayers {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_PermittedLayers", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_PolygonConnectStyle {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_PolygonConnectStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_PowerPlaneClearance {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_PowerPlaneClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_PowerPlaneConnect {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_PowerPlaneConnect", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_ReturnPath {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_ReturnPath", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_RoutingCornerStyle {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_RoutingCornerStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_RoutingLayers {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_RoutingLayers", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_RoutingNeckDown {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_RoutingNeckDown", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_RoutingPriority {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_RoutingPriority", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_RoutingTopology {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_RoutingTopology", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_RoutingViaStyle {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_RoutingViaStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SameNetClearance {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SameNetClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_ShortCircuit {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_ShortCircuit", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SignalBaseValue {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SignalBaseValue", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SignalStimulus {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SignalStimulus", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SignalTopValue {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SignalTopValue", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SilkToBoardRegion {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SilkToBoardRegion", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SilkToSilkClearance {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SilkToSilkClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SilkToSolderMaskClearance {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SilkToSolderMaskClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SMDNeckDown {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SMDNeckDown", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SMDPADEntry {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SMDPADEntry", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SMDToCorner {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SMDToCorner", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SMDToPlane {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SMDToPlane", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SolderMaskExpansion {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SolderMaskExpansion", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_StubLength {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_StubLength", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_SupplyNets {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_SupplyNets", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_TestPointStyle {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_TestPointStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_TestPointUsage {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_TestPointUsage", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_UnconnectedPin {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_UnconnectedPin", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_UndershootFallingEdge {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_UndershootFallingEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_UndershootRisingEdge {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_UndershootRisingEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_Unknown {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_Unknown", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_UnRoutedNet {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_UnRoutedNet", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_ViasUnderSMD {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_ViasUnderSMD", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_Width {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_Width", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_Wirebond {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_Wirebond", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleType_ZAxisClearance {
            get {
                return ResourceManager.GetString("ViewModel_RuleType_ZAxisClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_SameNetClearance {
            get {
                return ResourceManager.GetString("ViewModel_SameNetClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_Save {
            get {
                return ResourceManager.GetString("ViewModel_Save", resourceCulture);
            }
        }
        
        public static string ViewModel_SaveAsConstraintSet {
            get {
                return ResourceManager.GetString("ViewModel_SaveAsConstraintSet", resourceCulture);
            }
        }
        
        public static string ViewModel_SaveConstraintSet {
            get {
                return ResourceManager.GetString("ViewModel_SaveConstraintSet", resourceCulture);
            }
        }
        
        public static string ViewModel_SchDirectivesImportDialog_InfoMessage {
            get {
                return ResourceManager.GetString("ViewModel_SchDirectivesImportDialog_InfoMessage", resourceCulture);
            }
        }
        
        public static string ViewModel_SchDirectivesImportDialog_NoAssignedRules {
            get {
                return ResourceManager.GetString("ViewModel_SchDirectivesImportDialog_NoAssignedRules", resourceCulture);
            }
        }
        
        public static string ViewModel_SchDirectivesImportDialog_NoAssignedSubContent {
            get {
                return ResourceManager.GetString("ViewModel_SchDirectivesImportDialog_NoAssignedSubContent", resourceCulture);
            }
        }
        
        public static string ViewModel_SchDirectivesImportDialog_NoDirectiveToImport {
            get {
                return ResourceManager.GetString("ViewModel_SchDirectivesImportDialog_NoDirectiveToImport", resourceCulture);
            }
        }
        
        public static string ViewModel_SchDirectivesImportDialog_Title {
            get {
                return ResourceManager.GetString("ViewModel_SchDirectivesImportDialog_Title", resourceCulture);
            }
        }
        
        public static string ViewModel_ScopeType_All {
            get {
                return ResourceManager.GetString("ViewModel_ScopeType_All", resourceCulture);
            }
        }
        
        public static string ViewModel_ScopeType_Classes {
            get {
                return ResourceManager.GetString("ViewModel_ScopeType_Classes", resourceCulture);
            }
        }
        
        public static string ViewModel_ScopeType_DiffPair {
            get {
                return ResourceManager.GetString("ViewModel_ScopeType_DiffPair", resourceCulture);
            }
        }
        
        public static string ViewModel_ScopeType_Net {
            get {
                return ResourceManager.GetString("ViewModel_ScopeType_Net", resourceCulture);
            }
        }
        
        public static string ViewModel_ScopeType_PinPair {
            get {
                return ResourceManager.GetString("ViewModel_ScopeType_PinPair", resourceCulture);
            }
        }
        
        public static string ViewModel_ScopeType_Unknown {
            get {
                return ResourceManager.GetString("ViewModel_ScopeType_Unknown", resourceCulture);
            }
        }
        
        public static string ViewModel_ScopeType_xNet {
            get {
                return ResourceManager.GetString("ViewModel_ScopeType_xNet", resourceCulture);
            }
        }
        
        public static string ViewModel_ScopeType_xNetClass {
            get {
                return ResourceManager.GetString("ViewModel_ScopeType_xNetClass", resourceCulture);
            }
        }
        
        public static string ViewModel_SelectConstraintSet {
            get {
                return ResourceManager.GetString("ViewModel_SelectConstraintSet", resourceCulture);
            }
        }
        
        public static string ViewModel_ShowDefaultValues {
            get {
                return ResourceManager.GetString("ViewModel_ShowDefaultValues", resourceCulture);
            }
        }
        
        public static string ViewModel_ShowOnlyObjectsCustomValues {
            get {
                return ResourceManager.GetString("ViewModel_ShowOnlyObjectsCustomValues", resourceCulture);
            }
        }
        
        public static string ViewModel_SignalEditor_AddNode {
            get {
                return ResourceManager.GetString("ViewModel_SignalEditor_AddNode", resourceCulture);
            }
        }
        
        public static string ViewModel_TotalLength_Units_Delay {
            get {
                return ResourceManager.GetString("ViewModel_TotalLength_Units_Delay", resourceCulture);
            }
        }
        
        public static string ViewModel_TotalLength_Units_Length {
            get {
                return ResourceManager.GetString("ViewModel_TotalLength_Units_Length", resourceCulture);
            }
        }
        
        public static string ViewModel_UnsavedChanges {
            get {
                return ResourceManager.GetString("ViewModel_UnsavedChanges", resourceCulture);
            }
        }
        
        public static string ViewModel_UpdateMarker_RuleReadOnly {
            get {
                return ResourceManager.GetString("ViewModel_UpdateMarker_RuleReadOnly", resourceCulture);
            }
        }
        
        public static string ViewModel_UpdateMarker_RulesNotSynchronized {
            get {
                return ResourceManager.GetString("ViewModel_UpdateMarker_RulesNotSynchronized", resourceCulture);
            }
        }
        
        public static string ViewModel_UpdateMarker_RulesSynchronized {
            get {
                return ResourceManager.GetString("ViewModel_UpdateMarker_RulesSynchronized", resourceCulture);
            }
        }
        
        public static string ViewModel_ValuesByLayers {
            get {
                return ResourceManager.GetString("ViewModel_ValuesByLayers", resourceCulture);
            }
        }
        
        public static string ViewModel_ValuesByType {
            get {
                return ResourceManager.GetString("ViewModel_ValuesByType", resourceCulture);
            }
        }
        
        public static string ViewModel_ViewOptions {
            get {
                return ResourceManager.GetString("ViewModel_ViewOptions", resourceCulture);
            }
        }
        
        public static string ViewModel_Width {
            get {
                return ResourceManager.GetString("ViewModel_Width", resourceCulture);
            }
        }
        
        public static string ViewModel_XNets {
            get {
                return ResourceManager.GetString("ViewModel_XNets", resourceCulture);
            }
        }
    }
}
