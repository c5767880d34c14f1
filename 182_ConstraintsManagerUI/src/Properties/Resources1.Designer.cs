namespace ConstraintsManager.UI.Properties {
    public partial class Resources {
        
        public static string UndoCmdDesc_HighSpeed_MatchedLengthsPhaseMatching {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_MatchedLengthsPhaseMatching", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_MatchedLengthsPhaseTolerance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_MatchedLengthsPhaseTolerance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_MatchedLengthsSourceTarget {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_MatchedLengthsSourceTarget", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_MatchedLengthsTolerance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_MatchedLengthsTolerance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_MatchedLengthsUseDelayUnits {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_MatchedLengthsUseDelayUnits", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_MatchedLengthsWithinDiffPair {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_MatchedLengthsWithinDiffPair", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_ParallelSegmentGap {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_ParallelSegmentGap", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_ParallelSegmentLayerChecking {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_ParallelSegmentLayerChecking", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_ParallelSegmentLimit {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_ParallelSegmentLimit", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_ReturnPathEnableMaxStitchViaDistance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_ReturnPathEnableMaxStitchViaDistance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_ReturnPathExcludePadViaVoids {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_ReturnPathExcludePadViaVoids", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_ReturnPathImpedance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_ReturnPathImpedance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_ReturnPathMaximumGap {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_ReturnPathMaximumGap", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_ReturnPathMaxStitchViaDistance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_ReturnPathMaxStitchViaDistance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_StubLengthMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_StubLengthMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_ViaCountMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_ViaCountMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_HighSpeed_ViasUnderSMDAllow {
            get {
                return ResourceManager.GetString("UndoCmdDesc_HighSpeed_ViasUnderSMDAllow", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_AcuteAngleMinimum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_AcuteAngleMinimum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_AcuteAngleTracksOnly {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_AcuteAngleTracksOnly", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_AnnularRingThickness {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_AnnularRingThickness", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_BoardOutlineClearanceMinimum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_BoardOutlineClearanceMinimum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_BoardOutlineClearanceValueFor {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_BoardOutlineClearanceValueFor", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_HoleSizeMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_HoleSizeMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_HoleSizeMeasurement {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_HoleSizeMeasurement", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_HoleSizeMinimum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_HoleSizeMinimum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_HoleToHoleClearance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_HoleToHoleClearance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_HoleToHoleClearanceAllowStackedVias {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_HoleToHoleClearanceAllowStackedVias", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_LayerPairsEnforce {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_LayerPairsEnforce", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_NetAntennaeTolerance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_NetAntennaeTolerance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_SilkToSilkClearance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_SilkToSilkClearance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_SilkToSolderMaskClearanceMinimum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_SilkToSolderMaskClearanceMinimum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_SilkToSolderMaskClearanceMode {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_SilkToSolderMaskClearanceMode", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Manufacturing_SolderMaskSliverMinimum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Manufacturing_SolderMaskSliverMinimum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Mask_PasteMaskExpansion {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Mask_PasteMaskExpansion", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Mask_PasteMaskExpansionMeasurement {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Mask_PasteMaskExpansionMeasurement", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Mask_PasteMaskExpansionUseBottomPaste {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Mask_PasteMaskExpansionUseBottomPaste", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Mask_PasteMaskExpansionUsePaste {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Mask_PasteMaskExpansionUsePaste", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Mask_PasteMaskExpansionUseTopPaste {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Mask_PasteMaskExpansionUseTopPaste", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Mask_SolderMaskExpansionBottom {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Mask_SolderMaskExpansionBottom", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Mask_SolderMaskExpansionBottomTenting {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Mask_SolderMaskExpansionBottomTenting", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Mask_SolderMaskExpansionFromEdge {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Mask_SolderMaskExpansionFromEdge", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Mask_SolderMaskExpansionTop {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Mask_SolderMaskExpansionTop", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Mask_SolderMaskExpansionTopBottomLinked {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Mask_SolderMaskExpansionTopBottomLinked", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Mask_SolderMaskExpansionTopTenting {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Mask_SolderMaskExpansionTopTenting", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_AllRules {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_AllRules", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_BoardOutlineClearance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_BoardOutlineClearance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_Clearance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_Clearance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_ClearanceByLayers {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_ClearanceByLayers", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_DiffPairsByLayers {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_DiffPairsByLayers", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_ElectricalDiffPairs {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_ElectricalDiffPairs", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_ElectricalNets {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_ElectricalNets", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_ElectricalPinPairs {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_ElectricalPinPairs", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_NeckDownByLayers {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_NeckDownByLayers", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_Physical {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_Physical", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_PhysicalClearanceByLayers {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_PhysicalClearanceByLayers", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_RoutingViasPreferred {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_RoutingViasPreferred", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_RoutingViasTemplates {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_RoutingViasTemplates", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_MultiEdition_WidthByLayers {
            get {
                return ResourceManager.GetString("UndoCmdDesc_MultiEdition_WidthByLayers", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ClearanceAddLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ClearanceAddLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ClearanceRemoveLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ClearanceRemoveLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ClearanceValueFor {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ClearanceValueFor", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ImpedanceProfile {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ImpedanceProfile", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_LayerStack {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_LayerStack", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_MaximumWidth {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_MaximumWidth", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_MaximumWidthByLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_MaximumWidthByLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_MinimumWidth {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_MinimumWidth", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_MinimumWidthByLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_MinimumWidthByLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_PolygonConnectStyle {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_PolygonConnectStyle", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_PolygonConnectStyleAirGapWidth {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_PolygonConnectStyleAirGapWidth", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_PolygonConnectStyleConductorsCount {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_PolygonConnectStyleConductorsCount", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_PolygonConnectStyleConductorWidth {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_PolygonConnectStyleConductorWidth", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_PolygonConnectStyleIsAdvanced {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_PolygonConnectStyleIsAdvanced", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_PolygonConnectStyleMinDistance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_PolygonConnectStyleMinDistance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_PolygonConnectStyleMinDistanceDefined {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_PolygonConnectStyleMinDistanceDefined", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_PolygonConnectStyleRotation {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_PolygonConnectStyleRotation", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_PreferredDiffPairGap {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_PreferredDiffPairGap", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_PreferredWidth {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_PreferredWidth", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_PreferredWidthByLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_PreferredWidthByLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_RoutingNeckDown {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_RoutingNeckDown", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_RoutingNeckDownLength {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_RoutingNeckDownLength", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_RoutingNeckDownLengthByLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_RoutingNeckDownLengthByLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaDiameter {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaDiameter", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaDiameterMax {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaDiameterMax", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaDiameterMin {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaDiameterMin", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaDiameterPreferred {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaDiameterPreferred", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaHoleSize {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaHoleSize", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaHoleSizeMax {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaHoleSizeMax", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaHoleSizeMin {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaHoleSizeMin", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaHoleSizePreferred {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaHoleSizePreferred", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaTemplateDisabled {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaTemplateDisabled", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaTemplateEnebaled {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaTemplateEnebaled", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaTemplateSetAllToDisabled {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaTemplateSetAllToDisabled", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaTemplateSetAllToEnabled {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaTemplateSetAllToEnabled", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Physical_ViaType {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Physical_ViaType", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_PhysicalClearance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_PhysicalClearance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_PhysicalSameNetClearance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_PhysicalSameNetClearance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_ComponentClearanceCheckByBoundary {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_ComponentClearanceCheckByBoundary", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_ComponentClearanceDontCheckWithout3dBody {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_ComponentClearanceDontCheckWithout3dBody", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_ComponentClearanceHorizontalMinimum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_ComponentClearanceHorizontalMinimum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_ComponentClearanceShowActual {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_ComponentClearanceShowActual", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_ComponentClearanceVerticalMinimum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_ComponentClearanceVerticalMinimum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_ComponentClearanceVerticalMode {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_ComponentClearanceVerticalMode", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_ComponentOrientations0Degrees {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_ComponentOrientations0Degrees", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_ComponentOrientations180Degrees {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_ComponentOrientations180Degrees", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_ComponentOrientations270Degrees {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_ComponentOrientations270Degrees", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_ComponentOrientations90Degrees {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_ComponentOrientations90Degrees", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_ComponentOrientationsAll {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_ComponentOrientationsAll", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_HeightMaximum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_HeightMaximum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_HeightMinimum {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_HeightMinimum", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_HeightPreferred {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_HeightPreferred", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_PermittedLayersUseBottomLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_PermittedLayersUseBottomLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_PermittedLayersUseTopLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_PermittedLayersUseTopLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_RoomDefinitionComponentLocked {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_RoomDefinitionComponentLocked", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_RoomDefinitionPlacement {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_RoomDefinitionPlacement", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_RoomDefinitionStyle {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_RoomDefinitionStyle", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_RoomDefinitionX1 {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_RoomDefinitionX1", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_RoomDefinitionX2 {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_RoomDefinitionX2", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_RoomDefinitionY1 {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_RoomDefinitionY1", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_RoomDefinitionY2 {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_RoomDefinitionY2", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Placement_RoomLocked {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Placement_RoomLocked", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Plane_PlaneConnectStyle {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Plane_PlaneConnectStyle", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Plane_PlaneConnectStyleAirGap {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Plane_PlaneConnectStyleAirGap", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Plane_PlaneConnectStyleConductors {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Plane_PlaneConnectStyleConductors", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Plane_PlaneConnectStyleConductorWidth {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Plane_PlaneConnectStyleConductorWidth", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Plane_PlaneConnectStyleExpansion {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Plane_PlaneConnectStyleExpansion", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Plane_PlaneConnectStyleIsAdvanced {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Plane_PlaneConnectStyleIsAdvanced", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_Plane_PowerPlaneClearance {
            get {
                return ResourceManager.GetString("UndoCmdDesc_Plane_PowerPlaneClearance", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveAdvancedRules {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveAdvancedRules", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveClass {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveClass", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveClass1 {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveClass1", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveClearanceConstraintSet {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveClearanceConstraintSet", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveClearanceRule {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveClearanceRule", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveDiffPairs {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveDiffPairs", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveElectricalDiffPairsConstraintSet {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveElectricalDiffPairsConstraintSet", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveElectricalNetsConstraintSet {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveElectricalNetsConstraintSet", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemovePhysicalConstraintSet {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemovePhysicalConstraintSet", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveRuleFromScope {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveRuleFromScope", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveRuleFromScope1 {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveRuleFromScope1", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveRulesFromScope {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveRulesFromScope", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveRulesFromScope1 {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveRulesFromScope1", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveScope {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveScope", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveScopedRuleLayer {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveScopedRuleLayer", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveScopeFromClass {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveScopeFromClass", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveXNets {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveXNets", resourceCulture);
            }
        }
        
        public static string UndoCmdDesc_RemoveXSignal {
            get {
                return ResourceManager.GetString("UndoCmdDesc_RemoveXSignal", resourceCulture);
            }
        }
    }
}
