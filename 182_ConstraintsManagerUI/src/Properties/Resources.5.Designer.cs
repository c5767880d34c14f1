namespace ConstraintsManager.UI.Properties {
    public partial class Resources {

        public static string ViewModel_Rule_MaximumGap {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaximumGap", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaximumHoleSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaximumHoleSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaximumOhms {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaximumOhms", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaximumSeconds {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaximumSeconds", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaximumStubLength {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaximumStubLength", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaximumViaCount {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaximumViaCount", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaximumVolts {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaximumVolts", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaximumWidth {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaximumWidth", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxMinLength {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxMinLength", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxStitchViaDistance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxStitchViaDistance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxStitchViaDistanceEnabled {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxStitchViaDistanceEnabled", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxStubLength {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxStubLength", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxTotalDelay {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxTotalDelay", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxUncoupledLength {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxUncoupledLength", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxViaCount {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxViaCount", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxViaStubLength {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxViaStubLength", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxWidth {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxWidth", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MaxWireLength {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MaxWireLength", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MeasurementMethod {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MeasurementMethod", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Min {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Min", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinAngle {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinAngle", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinDiffPairGap {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinDiffPairGap", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinDiffPairWidth {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinDiffPairWidth", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinDistance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinDistance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinDistanceShort {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinDistanceShort", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinGap {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinGap", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinGapToReturnPath {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinGapToReturnPath", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinHoleSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinHoleSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinImpedance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinImpedance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Minimum {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Minimum", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumAngle {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumAngle", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumAnnularRing {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumAnnularRing", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumClearance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumDelay {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumDelay", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumDiameter {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumDiameter", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumGap {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumGap", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumGapToReturnPath {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumGapToReturnPath", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumHoleSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumHoleSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumHorizontalClearance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumHorizontalClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumOhms {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumOhms", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumSolderMaskSliver {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumSolderMaskSliver", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumVerticalClearance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumVerticalClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumVolts {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumVolts", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinimumWidth {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinimumWidth", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinInterSpacing {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinInterSpacing", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinMaxPref {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinMaxPref", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinMaxPrefSelected {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinMaxPrefSelected", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinTotalDelay {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinTotalDelay", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinusTolerance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinusTolerance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinWidth {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinWidth", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_MinWireLength {
            get {
                return ResourceManager.GetString("ViewModel_Rule_MinWireLength", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Mode {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Mode", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Name {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Name", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_NeckDown {
            get {
                return ResourceManager.GetString("ViewModel_Rule_NeckDown", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_NeckDownLength {
            get {
                return ResourceManager.GetString("ViewModel_Rule_NeckDownLength", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_NeckDownLength_Tooltip {
            get {
                return ResourceManager.GetString("ViewModel_Rule_NeckDownLength_Tooltip", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_NetAntennaeTolerance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_NetAntennaeTolerance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Nets_ConstraintSet {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Nets_ConstraintSet", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_NoGrid {
            get {
                return ResourceManager.GetString("ViewModel_Rule_NoGrid", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ObjectMatch {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ObjectMatch", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ObjectMatch2 {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ObjectMatch2", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Orientation {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Orientation", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_OriginX {
            get {
                return ResourceManager.GetString("ViewModel_Rule_OriginX", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_OriginY {
            get {
                return ResourceManager.GetString("ViewModel_Rule_OriginY", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_OuterLayers {
            get {
                return ResourceManager.GetString("ViewModel_Rule_OuterLayers", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_OverSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_OverSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PadConnection {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PadConnection", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PadStyle {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PadStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PeriodicPulse {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PeriodicPulse", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PeriodTime {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PeriodTime", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PeriodTimeUnderscore {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PeriodTimeUnderscore", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PermittedLayers {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PermittedLayers", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Physical_ConstraintSet {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Physical_ConstraintSet", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PlusTolerance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PlusTolerance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PolygonConnec_All {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PolygonConnec_All", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PolygonConnec_Direct {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PolygonConnec_Direct", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PolygonConnec_NoConnect {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PolygonConnec_NoConnect", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PolygonConnec_Relief {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PolygonConnec_Relief", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PolygonConnec_SMDPad {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PolygonConnec_SMDPad", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PolygonConnec_THPad {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PolygonConnec_THPad", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PolygonConnec_Via {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PolygonConnec_Via", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PolygonConnect {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PolygonConnect", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Pref {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Pref", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Preferred {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Preferred", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PreferredDiffPairGap {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PreferredDiffPairGap", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PreferredDiffPairWidth {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PreferredDiffPairWidth", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PreferredGap {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PreferredGap", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PreferredHoleSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PreferredHoleSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PreferredSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PreferredSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_PreferredWidth {
            get {
                return ResourceManager.GetString("ViewModel_Rule_PreferredWidth", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Priority {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Priority", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ProhibitedUnderscore {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ProhibitedUnderscore", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Reference {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Reference", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ReferenceLayer {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ReferenceLayer", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ReferenceNetKind {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ReferenceNetKind", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ReferenceNetName {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ReferenceNetName", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_RequiredUnderscore {
            get {
                return ResourceManager.GetString("ViewModel_Rule_RequiredUnderscore", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_RoomLocked {
            get {
                return ResourceManager.GetString("ViewModel_Rule_RoomLocked", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Rotation {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Rotation", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_RoutingPriority {
            get {
                return ResourceManager.GetString("ViewModel_Rule_RoutingPriority", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_RoutingTopology {
            get {
                return ResourceManager.GetString("ViewModel_Rule_RoutingTopology", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Rule {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Rule", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SameDiffPairOnly {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SameDiffPairOnly", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SameNetClearance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SameNetClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SameNetOnly {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SameNetOnly", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Scope {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Scope", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Setback {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Setback", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ShortCircuitTo {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ShortCircuitTo", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ShowActualViolationDistances {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ShowActualViolationDistances", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Side {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Side", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SignalLayer {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SignalLayer", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SilkscreenToObjectMinimumClearance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SilkscreenToObjectMinimumClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SilkTextAnySilkObjectClearance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SilkTextAnySilkObjectClearance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Simple {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Simple", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SinglePulse {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SinglePulse", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SingleTestpointPerNetUnderscore {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SingleTestpointPerNetUnderscore", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Size {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Size", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Sizes {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Sizes", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Sliver {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Sliver", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SMDPadConnection {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SMDPadConnection", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SMDPadStyle {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SMDPadStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SolderMaskFromTheHoleEdge {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SolderMaskFromTheHoleEdge", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_SourceTarget {
            get {
                return ResourceManager.GetString("ViewModel_Rule_SourceTarget", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Specified {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Specified", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_StackedMicroVia {
            get {
                return ResourceManager.GetString("ViewModel_Rule_StackedMicroVia", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_StartLevel {
            get {
                return ResourceManager.GetString("ViewModel_Rule_StartLevel", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_StartLevelUnderscore {
            get {
                return ResourceManager.GetString("ViewModel_Rule_StartLevelUnderscore", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_StartTime {
            get {
                return ResourceManager.GetString("ViewModel_Rule_StartTime", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_StartTimeUnderscore {
            get {
                return ResourceManager.GetString("ViewModel_Rule_StartTimeUnderscore", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_StimulusKindUnderscore {
            get {
                return ResourceManager.GetString("ViewModel_Rule_StimulusKindUnderscore", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_StopTime {
            get {
                return ResourceManager.GetString("ViewModel_Rule_StopTime", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_StopTimeUnderscore {
            get {
                return ResourceManager.GetString("ViewModel_Rule_StopTimeUnderscore", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_StubLength {
            get {
                return ResourceManager.GetString("ViewModel_Rule_StubLength", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Style {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Style", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_TemplateName {
            get {
                return ResourceManager.GetString("ViewModel_Rule_TemplateName", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_TemplatePref {
            get {
                return ResourceManager.GetString("ViewModel_Rule_TemplatePref", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_TemplateSelected {
            get {
                return ResourceManager.GetString("ViewModel_Rule_TemplateSelected", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Tented {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Tented", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_TestpointAtEachLeafNodeUnderscore {
            get {
                return ResourceManager.GetString("ViewModel_Rule_TestpointAtEachLeafNodeUnderscore", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Testpoints {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Testpoints", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_TheParallelLimit {
            get {
                return ResourceManager.GetString("ViewModel_Rule_TheParallelLimit", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Thickness {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Thickness", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_THPadConnection {
            get {
                return ResourceManager.GetString("ViewModel_Rule_THPadConnection", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_THPadStyle {
            get {
                return ResourceManager.GetString("ViewModel_Rule_THPadStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_To {
            get {
                return ResourceManager.GetString("ViewModel_Rule_To", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Tolerance {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Tolerance", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Top {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Top", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_TopLayer {
            get {
                return ResourceManager.GetString("ViewModel_Rule_TopLayer", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Topology {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Topology", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Type {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Type", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_UseBottomLayer {
            get {
                return ResourceManager.GetString("ViewModel_Rule_UseBottomLayer", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_UseDelayUnit {
            get {
                return ResourceManager.GetString("ViewModel_Rule_UseDelayUnit", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_UseGrid {
            get {
                return ResourceManager.GetString("ViewModel_Rule_UseGrid", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_UsePaste {
            get {
                return ResourceManager.GetString("ViewModel_Rule_UsePaste", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_UseTopLayer {
            get {
                return ResourceManager.GetString("ViewModel_Rule_UseTopLayer", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_VerticalClearanceMode {
            get {
                return ResourceManager.GetString("ViewModel_Rule_VerticalClearanceMode", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaConnection {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaConnection", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaCount {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaCount", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaDiameter {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaDiameter", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaHoleSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaHoleSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaMaxDiameter {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaMaxDiameter", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaMaxHoleSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaMaxHoleSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaMinDiameter {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaMinDiameter", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaMinHoleSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaMinHoleSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaPlacementMode {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaPlacementMode", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaPreferredDiameter {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaPreferredDiameter", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaPreferredHoleSize {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaPreferredHoleSize", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_ViaStyle {
            get {
                return ResourceManager.GetString("ViewModel_Rule_ViaStyle", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_Voltage {
            get {
                return ResourceManager.GetString("ViewModel_Rule_Voltage", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_WireToWire {
            get {
                return ResourceManager.GetString("ViewModel_Rule_WireToWire", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_WithinDifferentialPairLength {
            get {
                return ResourceManager.GetString("ViewModel_Rule_WithinDifferentialPairLength", resourceCulture);
            }
        }
        
        public static string ViewModel_Rule_WithinDiffPair {
            get {
                return ResourceManager.GetString("ViewModel_Rule_WithinDiffPair", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleGroup_Electrical {
            get {
                return ResourceManager.GetString("ViewModel_RuleGroup_Electrical", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleGroup_HighSpeed {
            get {
                return ResourceManager.GetString("ViewModel_RuleGroup_HighSpeed", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleGroup_Manufacturing {
            get {
                return ResourceManager.GetString("ViewModel_RuleGroup_Manufacturing", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleGroup_Mask {
            get {
                return ResourceManager.GetString("ViewModel_RuleGroup_Mask", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleGroup_Placement {
            get {
                return ResourceManager.GetString("ViewModel_RuleGroup_Placement", resourceCulture);
            }
        }
        
        public static string ViewModel_RuleGroup_Plane {
            get {
                return ResourceManager.GetString("ViewModel_RuleGroup_Plane", resourceCulture);
            }
        }
    }
}
