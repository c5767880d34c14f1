/*
 * Declares the public face of Board over the accessors in the other partial declaration:
 * properties that read through one accessor and write through another, the Implementation cast,
 * and indexer wrappers. Each indexer property returns this typed as a nested interface, and that
 * interface's explicit indexer forwards to a protected accessor, so board.LayerUsed[layer] = true
 * becomes SetProperty_LayerUsed(layer, true). Several properties pair accessors with different
 * prefixes; UndoRedo, for example, reads GetState_UndoRedo and writes SetProperty_UndoRedo.
 * Nothing is cached here, so every property access is one native call.
 */
namespace Melnotro.Pcb.DataModel.Wrappers
{
    public partial class Board : Primitive, Board._LayerStackAtPoint, Board._LayerStackAtPointWithLayer, Board._BoardRegionAtPoint, Board._BoardRegionAtPointWithLayer, Board._RoutingLayerDirections, Board._InternalPlaneNetName, Board._LayerUsed, Board._LayerObjects, Board._FreePadName, Board._PlaceMarkerX, Board._PlaceMarkerY, Board._SortedRules
    {
#region Properties

        /// <summary>
        /// Each get and set makes a fresh call, so reading OriginX twice calls the implementation
        /// twice.
        /// </summary>
        public int OriginX { get { return GetProperty_OriginX(); } set { SetProperty_OriginX(value); } }
        public int OriginY { get { return GetProperty_OriginY(); } set { SetProperty_OriginY(value); } }
        public int WorldOriginX { get { return GetProperty_WorldOriginX(); } set { SetProperty_WorldOriginX(value); } }
        public int WorldOriginY { get { return GetProperty_WorldOriginY(); } set { SetProperty_WorldOriginY(value); } }
        /// <summary>
        /// Origin has no setter; OriginX and OriginY above are the settable values.
        /// </summary>
        public RT_PCB.TCoordPointWrapper Origin { get { return GetState_Origin(); } }
        public string BoardInsightViewConfigurationName { get { return GetProperty_InsightViewConfigurationName(); } set { SetProperty_InsightViewConfigurationName(value); } }
        public nint WorkInProgress { get { return GetProperty_WorkInProgress(); } }
        public RT_PCB.IPCB_Viewport Viewport { get { return GetProperty_Viewport(); } set { SetProperty_Viewport(value); } }
        /// <summary>
        /// Reads through the public GetState_UndoRedo and writes through the protected
        /// SetProperty_UndoRedo.
        /// </summary>
        public nint UndoRedo { get { return GetState_UndoRedo(); } set { SetProperty_UndoRedo(value); } }
        public bool IsDestroying { get { return GetProperty_IsDestroying(); } }
        /// <summary>
        /// Area and AreaValid are set separately; nothing here updates AreaValid when Area is
        /// assigned.
        /// </summary>
        public double Area { get { return GetProperty_Area(); } set { SetProperty_Area(value); } }
        public bool AreaValid { get { return GetProperty_AreaValid(); } set { SetProperty_AreaValid(value); } }
        public double ComponentsArea { get { return GetProperty_ComponentsArea(); } set { SetProperty_ComponentsArea(value); } }
        public bool ComponentsAreaValid { get { return GetProperty_ComponentsAreaValid(); } set { SetProperty_ComponentsAreaValid(value); } }
        public bool UseSubstackRules { get { return GetProperty_UseSubstackRules(); } set { SetProperty_UseSubstackRules(value); } }
        /// <summary>
        /// Density has no setter.
        /// </summary>
        public double Density { get { return GetProperty_Density(); } }
        public DiePadBondInfo DiePadBondInfo { get { return GetProperty_DiePadBondInfo(); } }
        /// <summary>
        /// These properties are backed by the private grid accessors, so from outside Board they
        /// are the only route to those values.
        /// </summary>
        public double SnapGridSize { get { return GetProperty_SnapGridSize(); } set { SetProperty_SnapGridSize(value); } }
        public double SnapGridSizeX { get { return GetProperty_SnapGridSizeX(); } set { SetProperty_SnapGridSizeX(value); } }
        public double SnapGridSizeY { get { return GetProperty_SnapGridSizeY(); } set { SetProperty_SnapGridSizeY(value); } }
        public bool DrawDotGrid { get { return GetProperty_DrawDotGrid(); } set { SetProperty_DrawDotGrid(value); } }
        public bool DrawDotGridLarge { get { return GetProperty_DrawDotGridLarge(); } set { SetProperty_DrawDotGridLarge(value); } }
        public MechanicalLayerPairs MechanicalPairs { get { return GetProperty_MechanicalPairs(); } }
        /// <summary>
        /// LayerPairs reads a GetState_ accessor and has no setter.
        /// </summary>
        public LayerPairList LayerPairs { get { return GetState_LayerPairs(); } }
        public object ViewLayerSet { get { return GetProperty_ViewLayerSet(); } }
        public int SignalLayerPourIndexMaxCount { get { return GetProperty_SignalLayerPourIndexMaxCount(); } set { SetProperty_SignalLayerPourIndexMaxCount(value); } }
        /// <summary>
        /// The grid unit, size and factor properties come in Big and plain sets, each mapped to its
        /// own state accessor pair.
        /// </summary>
        public RT_PCB.TUnit BigVisibleGridUnit { get { return GetState_BigVisibleGridUnit(); } set { SetState_BigVisibleGridUnit(value); } }
        public RT_PCB.TUnit VisibleGridUnit { get { return GetState_VisibleGridUnit(); } set { SetState_VisibleGridUnit(value); } }
        public double BigVisibleGridSize { get { return GetState_BigVisibleGridSize(); } set { SetState_BigVisibleGridSize(value); } }
        public double VisibleGridSize { get { return GetState_VisibleGridSize(); } set { SetState_VisibleGridSize(value); } }
        public double BigVisibleGridMultFactor { get { return GetState_BigVisibleGridMultFactor(); } set { SetState_BigVisibleGridMultFactor(value); } }
        public double VisibleGridMultFactor { get { return GetState_VisibleGridMultFactor(); } set { SetState_VisibleGridMultFactor(value); } }
        public bool SyncWithComponentGrid { get { return GetState_SyncWithComponentGrid(); } set { SetState_SyncWithComponentGrid(value); } }
        public double ComponentGridSize { get { return GetState_ComponentGridSize(); } }
        public double ComponentGridSizeX { get { return GetState_ComponentGridSizeX(); } }
        public double ComponentGridSizeY { get { return GetState_ComponentGridSizeY(); } }
        /// <summary>
        /// ElectricalGridRange is an int and ElectricalGridMult a double.
        /// </summary>
        public int ElectricalGridRange { get { return GetState_ElectricalGridRange(); } set { SetState_ElectricalGridRange(value); } }
        public double ElectricalGridMult { get { return GetState_ElectricalGridMult(); } set { SetState_ElectricalGridMult(value); } }
        /// <summary>
        /// BoardOutline is settable, and a null value reaches the implementation as null through
        /// ?.Implementation.
        /// </summary>
        public BoardOutline BoardOutline { get { return GetProperty_BoardOutline(); } set { SetProperty_BoardOutline(value); } }
        public MasterLayerStack MasterLayerStack { get { return GetMasterLayerStack(); } }
        public BoardLayerStack LayerStack { get { return GetLayerStack(); } }
        public bool ElectricalGridEnabled { get { return GetState_ElectricalGridEnabled(); } set { SetState_ElectricalGridEnabled(value); } }
        public bool ElectricalGridSnapToBoardOutline { get { return GetState_ElectricalGridSnapToBoardOutline(); } set { SetState_ElectricalGridSnapToBoardOutline(value); } }
        public bool ElectricalGridUseAllLayers { get { return GetState_ElectricalGridUseAllLayers(); } set { SetState_ElectricalGridUseAllLayers(value); } }
        public bool ObjectGuideSnapEnabled { get { return GetState_ObjectGuideSnapEnabled(); } set { SetState_ObjectGuideSnapEnabled(value); } }
        public bool UseChooseComponentDlg { get { return GetProperty_UseChooseComponentDlg(); } set { SetProperty_UseChooseComponentDlg(value); } }
        public bool PlaceComponent { get { return GetProperty_PlaceComponent(); } set { SetProperty_PlaceComponent(value); } }
        public GridManager GridManager { get { return GetProperty_GridManager(); } }
        public bool TrackChanges { get { return GetTrackChanges(); } }
        /// <summary>
        /// Gets through GetState_Internal_ViewportsAreVisible and sets through
        /// SetProperty_ViewportsAreVisible; the public GetState_ViewportsAreVisible method is not
        /// used here.
        /// </summary>
        public bool ViewportsAreVisible { get { return GetState_Internal_ViewportsAreVisible(); } set { SetProperty_ViewportsAreVisible(value); } }
        public SimulationManager SimulationManager { get { return GetProperty_SimulationManager(); } }
        /// <summary>
        /// Timestamp and StateId have no setters. IncrementTimestamp and IncrementStateId are the
        /// separate public calls with matching names.
        /// </summary>
        public uint Timestamp { get { return GetProperty_TimeStamp(); } }
        public uint StateId { get { return GetProperty_StateId(); } }
        public ConnectivityGraph ConnectivityGraph { get { return GetProperty_ConnectivityGraph(); } }
        public PinPairsManager PinPairsManager { get { return GetProperty_PinPairsManager(); } }
        public PCBInterfaces.IPCBDocumentInterface ServerWindow { get { return GetProperty_ServerWindow(); } }
        /// <summary>
        /// GraphicalView goes through a GetState_ and SetState_ accessor pair.
        /// </summary>
        public GraphicalInterface.IPCBGraphicalViewInterface GraphicalView { get { return GetState_GraphicalView(); } set { SetState_GraphicalView(value); } }
        public object FilterView { get { return GetProperty_FilterView(); } }
        public object GraphicalViewState { get { return GetState_GraphicalViewState(); } set { SetState_GraphicalViewState(value); } }
        /// <summary>
        /// Reads through GetProperty_GraphicalViewConfiguration and writes through
        /// SetState_GraphicalViewConfiguration.
        /// </summary>
        public GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 GraphicalViewConfiguration { get { return GetProperty_GraphicalViewConfiguration(); } set { SetState_GraphicalViewConfiguration(value); } }
        public EventHandlerInterfaceDecl.IPCB_DataIntegrityMonitor DataIntegrityMonitor { get { return GetProperty_DataIntegrityMonitor(); } }
        public PCB3DMovieMakerInterfaces.IPCB3DMovieManager PCB3DMovieManager { get { return GetProperty_PCB3DMovieManager(); } }
        public bool EditingFromTos { get { return GetProperty_EditingFromTos(); } set { SetProperty_EditingFromTos(value); } }
        public bool IsLibrary { get { return GetProperty_IsLibrary(); } }
        public int BoardID { get { return GetProperty_BoardID(); } }
        public PCBInterfaces.IPCB_SitusStrategy SitusStrategy { get { return GetProperty_SitusStrategy(); } set { SetProperty_SitusStrategy(value); } }
        /// <summary>
        /// Writes through SetProperty_FImpedanceEvaluator, whose name differs from the getter's.
        /// </summary>
        public ImpedanceEvaluator ImpedanceEvaluator { get { return GetProperty_ImpedanceEvaluator(); } set { SetProperty_FImpedanceEvaluator(value); } }
        public GroupHighlightManager HighlightManager { get { return GetProperty_HighlightManager(); } }
        public PrimitiveCounter PrimitiveCounter { get { return GetProperty_PrimitiveCounter(); } }
        public BoardFabInfo BoardFabInfo { get { return GetProperty_BoardFabInfo(); } }
        public CursorSnapOptions CursorSnapOptions { get { return GetProperty_CursorSnapOptions(); } }
        public PcbSelectionFilter SelectionFilter { get { return GetProperty_SelectionFilter(); } }
        public DrillManager DrillManager { get { return GetProperty_DrillManager(); } }
        public ReuseBlockManager ReuseBlockManager { get { return GetProperty_ReuseBlockManager(); } }
        public SmartUnionManager UnionManager { get { return GetProperty_UnionManager(); } }
        public TrivialUnionManager TrivialUnionManager { get { return GetProperty_TrivialUnionManager(); } }
        public PCBExpressionEngine ScopeTestEngine { get { return GetState_ScopeTestEngine(); } set { SetState_ScopeTestEngine(value); } }
        /// <summary>
        /// Named BoardRegions but typed BoardRegionsManager; the GetBoardRegions method returns a
        /// Container instead.
        /// </summary>
        public BoardRegionsManager BoardRegions { get { return GetProperty_BoardRegionsManager(); } }
        public RT_PCB.IPCB_FullComponentsManager FullComponentsManager { get { return GetProperty_FullComponentsManager(); } }
        public nint PadViaCache { get { return GetProperty_PadViaCache(); } }
        public nint PadViaLibrary { get { return GetProperty_PadViaLibrary(); } }
        /// <summary>
        /// Writes through SetPolygonNameTemplate.
        /// </summary>
        public RT_PCB.TPolygonNameTemplates PolygonNameTemplate { get { return GetProperty_PolygonNameTemplate(); } set { SetPolygonNameTemplate(value); } }
        public nint RoutingOptions { get { return GetProperty_RoutingOptions(); } }
        public RouteGuideData RouteGuideData { get { return GetProperty_RouteGuideData(); } }
        public bool IsLocked { get { return GetState_IsLocked(); } set { SetState_IsLocked(value); } }
        public int BoardMinimumX { get { return GetState_BoardMinimumX(); } }
        public int BoardMinimumY { get { return GetState_BoardMinimumY(); } }
        public int BoardMaximumX { get { return GetState_BoardMaximumX(); } }
        public int BoardMaximumY { get { return GetState_BoardMaximumY(); } }
        public nint ManualRoute_LastViaTemplate { get { return GetProperty_ManualRoute_LastViaTemplate(); } }
        public ViaManager ViaManager { get { return GetProperty_ViaManager(); } }
        public RT_PCB.IPCB_ViaStructureManager ViaStructureManager { get { return GetProperty_ViaStructureManager(); } }
        public bool RigidFlexAdditionalLayers { get { return GetState_RigidFlexAdditionalLayers(); } set { SetState_RigidFlexAdditionalLayers(value); } }
        public bool DisableGraphicalView { get { return GetProperty_DisableGraphicalView(); } set { SetProperty_DisableGraphicalView(value); } }
        public PCBDataModel.Interfaces.DataModel.IPCBDM_DataModel DataModel { get { return GetProperty_DataModel(); } }
        public bool BoardIsFullyLoaded { get { return GetProperty_BoardIsFullyLoaded(); } set { SetProperty_BoardIsFullyLoaded(value); } }
        public bool LeftToRightSortedTrackEnds { get { return GetProperty_LeftToRightSortedTrackEnds(); } set { SetProperty_LeftToRightSortedTrackEnds(value); } }
        public PrintedElectronicsPrimitives PrintedElectronicsTool { get { return GetProperty_PrintedElectronicsTool(); } set { SetProperty_PrintedElectronicsTool(value); } }
        public DynMechanicalLayerToKindItemArray_intf.IDynMechanicalLayerToKindItemArray MechanicalLayerKindMapping { get { return GetState_MechanicalLayerKindMapping(); } set { SetState_MechanicalLayerKindMapping(value); } }
        /// <summary>
        /// Writes through SetZoomOnViolations.
        /// </summary>
        public bool ZoomOnViolations { get { return GetProperty_ZoomOnViolations(); } set { SetZoomOnViolations(value); } }
        public string ConstraintManagerData { get { return GetProperty_ConstraintManagerData(); } set { SetProperty_ConstraintManagerData(value); } }
        public StringListContainer ConstraintManagerExtraData { get { return GetProperty_ConstraintManagerExtraData(); } }
        public bool UseConstraintManager { get { return GetProperty_UseConstraintManager(); } set { SetProperty_UseConstraintManager(value); } }
        public RT_PCB.IPCB_DesignVariants DesignVariants { get { return GetDesignVariants(); } }
        public RT_PCB.IPCB_FullComponents FullComponents { get { return GetFullComponents(); } }
        /// <summary>
        /// Writes through the public SetLoadingComponentFromLibrary, so assigning the property and
        /// calling that method reach the same native call.
        /// </summary>
        public bool LoadingComponentFromLibrary { get { return GetProperty_LoadingComponentFromLibrary(); } set { SetLoadingComponentFromLibrary(value); } }
        public RT_PCB.IPCB_LayerToColor LayersColorProfile { get { return GetLayersColorProfile(); } set { SetLayersColorProfile(value); } }
        public bool LayersColorsLoaded { get { return GetProperty_LayersColorsLoaded(); } set { SetProperty_LayersColorsLoaded(value); } }
        public RT_PCB.ITeardropOptions TeardropOptions { get { return GetProperty_TeardropOptions(); } }
        public RT_PCB.IPCB_AccordionMakerSettings AutoTraceTuningOptions { get { return GetProperty_AutoTraceTuningOptions(); } set { SetProperty_AutoTraceTuningOptions(value); } }
        public RT_PCB.IPCB_CounterHoleParamsPresetList CounterHoleParamsPresetList { get { return GetProperty_CounterHoleParamsPresetList(); } set { SetProperty_CounterHoleParamsPresetList(value); } }
        /// <summary>
        /// Reads through GetSate_ExportFullGeometry and writes through SetState_ExportFullGeometry.
        /// </summary>
        public bool ExportFullGeometry { get { return GetSate_ExportFullGeometry(); } set { SetState_ExportFullGeometry(value); } }
        public SpecialSpatialWarehouseSafe SpecialSpatialWarehouse { get { return GetProperty_SpecialSpatialWarehouse(); } }
        /// <summary>
        /// Takes and returns the raw IPCB_Primitive interface, not a Primitive wrapper.
        /// </summary>
        public RT_PCB.IPCB_Primitive HighlitePrimitiveToEdit { get { return GetHighlitePrimitiveToEdit(); } set { SetHighlitePrimitiveToEdit(value); } }
        /// <summary>
        /// Reads through the public GetState_FaceFillingOptions and writes through the protected
        /// SetProperty_FaceFillingOptions.
        /// </summary>
        public RT_PCB.IPCB_AccordionMakerSettings FaceFillingOptions { get { return GetState_FaceFillingOptions(); } set { SetProperty_FaceFillingOptions(value); } }
        public RT_PCB.IPCB_HealthCheckManager HealthCheckerManager { get { return GetProperty_HealthCheckerManager(); } }
        public RT_PCB.IPCB_WideStrings AbsentTTFontsDetectedOnLoad { get { return GetProperty_AbsentTTFontsDetectedOnLoad(); } }
        public bool RigidFlex20Enabled { get { return GetState_RigidFlex20Enabled(); } set { SetState_RigidFlex20Enabled(value); } }
        public bool ComponentsAreBeingMoved { get { return GetProperty_ComponentsAreBeingMoved(); } set { SetProperty_ComponentsAreBeingMoved(value); } }
        public bool CustomShapeCompatibilityMode { get { return GetProperty_CustomShapeCompatibilityMode(); } set { SetProperty_CustomShapeCompatibilityMode(value); } }
        /// <summary>
        /// Reads GetState_ElectricalCalculation under a property name that differs from the
        /// accessor's.
        /// </summary>
        public ElectricalCalculation ElectricalCalculator { get { return GetState_ElectricalCalculation(); } }
        /// <summary>
        /// Writes through the public SetSilkscreenClipperSettings, the same call a caller can make
        /// directly.
        /// </summary>
        public RT_PCB.IPCB_SilkscreenClipperSettings SilkscreenClipperSettings { get { return GetProperty_SilkscreenClipperSettings(); } set { SetSilkscreenClipperSettings(value); } }
        /// <summary>
        /// Read-only as a property; SetGuidsLoadedFromFile is the public setter.
        /// </summary>
        public bool GuidsLoadedFromFile { get { return GetProperty_GuidsLoadedFromFile(); } }
        public bool SkipRebuldingSplitPlanesAfterLoad { get { return GetProperty_SkipRebuldingSplitPlanesAfterLoad(); } set { SetProperty_SkipRebuldingSplitPlanesAfterLoad(value); } }
        public RT_PCB.IPCB_EventBroadcaster PrimChangesBroadcaster { get { return GetProperty_PrimChangesBroadcaster(); } }
        public RT_PCB.IPCB_LivePrimitiveChanges PrimChangesNotify { get { return GetProperty_PrimChangesNotify(); } }
        public bool Is3DRouted { get { return GetProperty_Is3DRouted(); } }
        public AdditionalBoardRoutingInformation AdditionalRoutingInfo { get { return GetProperty_AdditionalRoutingInfo(); } }
        public bool IsSingleLayerPCB { get { return GetState_IsSingleLayerPCB(); } }
        public RT_PCB.TV7_LayerWrapper SingleLayer { get { return GetState_SingleLayer(); } }
        public nint ZAxisClearanceGeometryCache { get { return GetProperty_ZAxisClearanceGeometryCache(); } }
        public string FileGUID { get { return GetProperty_FileGUID(); } set { SetProperty_FileGUID(value); } }
        public uint CheckSum_ModelUsedForBoardOutline { get { return GetProperty_CheckSum_ModelUsedForBoardOutline(); } set { SetProperty_CheckSum_ModelUsedForBoardOutline(value); } }
        public string Name_MeshUsedForBoardOutline { get { return GetProperty_Name_MeshUsedForBoardOutline(); } set { SetProperty_Name_MeshUsedForBoardOutline(value); } }
        /// <summary>
        /// Assigning null crosses as null through ?.Implementation.
        /// </summary>
        public Primitive Stale_ModelUsedForBoardOutline { get { return GetProperty_Stale_ModelUsedForBoardOutline(); } set { SetProperty_Stale_ModelUsedForBoardOutline(value); } }
        public bool MissingModelsOnLoad { get { return GetProperty_MissingModelsOnLoad(); } set { SetProperty_MissingModelsOnLoad(value); } }
        public bool StaleModelsOnLoad { get { return GetProperty_StaleModelsOnLoad(); } set { SetProperty_StaleModelsOnLoad(value); } }
        public PCBInterfaces.IPCB_FileVersionInfoList FileVersionInfoList { get { return GetProperty_FileVersionInfoList(); } set { SetProperty_FileVersionInfoList(value); } }
        public LayerToCoordWrapper ManualRoute_LastWidth { get { return GetProperty_ManualRoute_LastWidth(); } }
        public ViaStyleParams ManualRoute_LastViaStyle { get { return GetProperty_ManualRoute_LastViaStyle(); } set { SetProperty_ManualRoute_LastViaStyle(value); } }
        public int LastTargetLength { get { return GetProperty_LastTargetLength(); } set { SetProperty_LastTargetLength(value); } }
        public string LoadFormat { get { return GetProperty_LoadFormat(); } set { SetProperty_LoadFormat(value); } }
        public string BoardLoadErrorMessage { get { return GetProperty_BoardLoadErrorMessage(); } set { SetProperty_BoardLoadErrorMessage(value); } }
        public nint BoardOptions { get { return GetProperty_BoardOptions(); } set { SetProperty_BoardOptions(value); } }
        /// <summary>
        /// DisplayUnit and SnapGridUnit use GetProperty_ and SetProperty_ accessors. The public
        /// GetState_DisplayUnit, SetState_DisplayUnit and SetState_SnapGridUnit methods are
        /// separate calls.
        /// </summary>
        public RT_PCB.TUnit DisplayUnit { get { return GetProperty_DisplayUnit(); } set { SetProperty_DisplayUnit(value); } }
        public RT_PCB.TUnit SnapGridUnit { get { return GetProperty_SnapGridUnit(); } set { SetProperty_SnapGridUnit(value); } }
        public double TrackGridSize { get { return GetProperty_TrackGridSize(); } set { SetProperty_TrackGridSize(value); } }
        public double ViaGridSize { get { return GetProperty_ViaGridSize(); } set { SetProperty_ViaGridSize(value); } }
        public SelectedObjects SelectedObjects { get { return GetProperty_SelectedObjects(); } set { SetProperty_SelectedObjects(value); } }
        public SelectionHistory SelectionHistory { get { return GetProperty_SelectionHistory(); } set { SetProperty_SelectionHistory(value); } }
        public SelectionMemoryManager SelectionMemoryManager { get { return GetProperty_SelectionMemoryManager(); } set { SetProperty_SelectionMemoryManager(value); } }
        public ViewManager ViewManager { get { return GetProperty_ViewManager(); } set { SetProperty_ViewManager(value); } }
        public PCBSheet PCBSheet { get { return GetProperty_PCBSheet(); } set { SetProperty_PCBSheet(value); } }
        public bool BoardIsBeingRouted { get { return GetProperty_BoardIsBeingRouted(); } set { SetProperty_BoardIsBeingRouted(value); } }
        public bool BoardPrimitiveIsBeingDragged { get { return GetProperty_BoardPrimitiveIsBeingDragged(); } set { SetProperty_BoardPrimitiveIsBeingDragged(value); } }
        public bool BoardIsBeingPlaced { get { return GetProperty_BoardIsBeingPlaced(); } set { SetProperty_BoardIsBeingPlaced(value); } }
        public double BoardVersion { get { return GetProperty_BoardVersion(); } set { SetProperty_BoardVersion(value); } }
        public bool BoardIsBeingMerged { get { return GetProperty_BoardIsBeingMerged(); } set { SetProperty_BoardIsBeingMerged(value); } }
        public RT_PCB.TV7_LayerWrapper RouteToolPathLayer { get { return GetProperty_RouteToolPathLayer(); } set { SetProperty_RouteToolPathLayer(value); } }
        public int PaintAreaThreshold { get { return GetProperty_PaintAreaThreshold(); } set { SetProperty_PaintAreaThreshold(value); } }
        public Primitive AnchorDisplayedPrimitive { get { return GetProperty_AnchorDisplayedPrimitive(); } set { SetProperty_AnchorDisplayedPrimitive(value); } }
        public int HighlightedAnchorIndex { get { return GetProperty_HighlightedAnchorIndex(); } set { SetProperty_HighlightedAnchorIndex(value); } }
        public string ChannelDesignatorFormat { get { return GetProperty_ChannelDesignatorFormat(); } set { SetProperty_ChannelDesignatorFormat(value); } }
        public string LastRunVisibilityQuery { get { return GetProperty_LastRunVisibilityQuery(); } set { SetProperty_LastRunVisibilityQuery(value); } }
        public PlaneManager PlaneManager { get { return GetProperty_PlaneManager(); } set { SetProperty_PlaneManager(value); } }
        public RT_PCB.TDesignatorDisplayMode DesignatorDisplayMode { get { return GetProperty_DesignatorDisplayMode(); } set { SetProperty_DesignatorDisplayMode(value); } }
        public BoardLayerSetManager LayerSetsManager { get { return GetProperty_LayerSetsManager(); } set { SetProperty_LayerSetsManager(value); } }
        public bool SendOnDestroy { get { return GetProperty_SendOnDestroy(); } set { SetProperty_SendOnDestroy(value); } }
        public VariantData CurrentVariant { get { return GetProperty_CurrentVariant(); } set { SetProperty_CurrentVariant(value); } }
        /// <summary>
        /// Typed as BaseWrapper, so callers cast to a narrower wrapper type themselves.
        /// </summary>
        public BaseWrapper CompLib { get { return GetProperty_CompLib(); } set { SetProperty_CompLib(value); } }
        public RT_PCB.IPCB_RoutingViaStackInfo LastSelectedCurrentStack { get { return GetProperty_LastSelectedCurrentStack(); } set { SetProperty_LastSelectedCurrentStack(value); } }
        public bool ClearanceByLayerIsPresent { get { return GetProperty_ClearanceByLayerIsPresent(); } set { SetProperty_ClearanceByLayerIsPresent(value); } }
        public BoardObjDefs.TBoardLoadFlags BoardLoadFlags { get { return GetProperty_BoardLoadFlags(); } set { SetProperty_BoardLoadFlags(value); } }
        public nint RuleSetManager { get { return GetProperty_RuleSetManager(); } }
        public bool IsInForceCheckDRC { get { return GetProperty_IsInForceCheckDRC(); } set { SetProperty_IsInForceCheckDRC(value); } }

        /// <summary>
        /// Casts the implementation field on each access. If the field holds an object of another
        /// type, the cast throws InvalidCastException; if it is null, the result is null and the
        /// next member call throws NullReferenceException. The forwarding methods in both partial
        /// declarations reach the native object through this property.
        /// </summary>
        internal Boardobj_intf.IBoardImplementation Implementation { get { return (Boardobj_intf.IBoardImplementation)implementation; } }

#endregion // Properties

#region Indexer wrappers

        /// <summary>
        /// Returns this typed as the interface, so no extra object is created;
        /// board.LayerStackAtPoint[x, y] then calls the explicit indexer below.
        /// </summary>
        public Board._LayerStackAtPoint LayerStackAtPoint { get { return this; } }

        /// <summary>
        /// An explicit implementation, so this indexer can be reached only through the
        /// _LayerStackAtPoint interface, not on a Board reference directly. It forwards x and y to
        /// GetLayerStackAtPoint.
        /// </summary>
        LayerStack _LayerStackAtPoint.this[int x, int y]
        {
            get
            {
                return GetLayerStackAtPoint(x, y);
            }
        }
        public Board._LayerStackAtPointWithLayer LayerStackAtPointWithLayer { get { return this; } }

        /// <summary>
        /// Forwards all three keys in the same order to GetLayerStackAtPointWithLayer.
        /// </summary>
        LayerStack _LayerStackAtPointWithLayer.this[int x, int y, RT_PCB.TV7_LayerWrapper aLayer]
        {
            get
            {
                return GetLayerStackAtPointWithLayer(x, y, aLayer);
            }
        }
        public Board._BoardRegionAtPoint BoardRegionAtPoint { get { return this; } }

        /// <summary>
        /// board.BoardRegionAtPoint[x, y] lands here and returns the Primitive wrapper from
        /// GetBoardRegionAtPoint.
        /// </summary>
        Primitive _BoardRegionAtPoint.this[int x, int y]
        {
            get
            {
                return GetBoardRegionAtPoint(x, y);
            }
        }
        public Board._BoardRegionAtPointWithLayer BoardRegionAtPointWithLayer { get { return this; } }

        /// <summary>
        /// The layer-aware region lookup, with the keys forwarded in order.
        /// </summary>
        Primitive _BoardRegionAtPointWithLayer.this[int x, int y, RT_PCB.TV7_LayerWrapper aLayer]
        {
            get
            {
                return GetBoardRegionAtPointWithLayer(x, y, aLayer);
            }
        }
        /// <summary>
        /// Property getter and setter
        /// </summary>
        public Board._InternalPlaneNetName InternalPlaneNetName { get { return this; } }

        /// <summary>
        /// board.InternalPlaneNetName[layer] = "GND" calls SetProperty_InternalPlaneNetName(layer,
        /// "GND"); the layer is the key in both directions.
        /// </summary>
        string _InternalPlaneNetName.this[RT_PCB.TV7_LayerWrapper aLayer]
        {
            get
            {
      return GetProperty_InternalPlaneNetName(aLayer);
            }
            set
            {
                SetProperty_InternalPlaneNetName(aLayer,value);
            }
        }

        /// <summary>
        /// Property getter and setter
        /// </summary>
        public Board._LayerUsed LayerUsed { get { return this; } }

        /// <summary>
        /// Reading LayerUsed[layer] calls GetProperty_LayerUsed(layer), and assigning false calls
        /// SetProperty_LayerUsed(layer, false); each access is one native call.
        /// </summary>
        bool _LayerUsed.this[RT_PCB.TV7_LayerWrapper aLayer]
        {
            get
            {
      return GetProperty_LayerUsed(aLayer);
            }
            set
            {
                SetProperty_LayerUsed(aLayer,value);
            }
        }

        /// <summary>
        /// Property getter
        /// </summary>
        public Board._LayerObjects LayerObjects { get { return this; } }

        /// <summary>
        /// Get-only: the interface declares no setter, so assigning LayerObjects[layer] does not
        /// compile.
        /// </summary>
        LayerObject _LayerObjects.this[RT_PCB.TV7_LayerWrapper aLayer]
        {
            get
            {
      return GetProperty_LayerObjects(aLayer);
            }
            }
        public Board._FreePadName FreePadName { get { return this; } }

        /// <summary>
        /// Assigning FreePadName[t, d] = v calls SetFreePadName(t, d, v), keeping the order
        /// template, default, value.
        /// </summary>
        int _FreePadName.this[string aTemplate, int aDefault]
        {
            get
            {
                return GetFreePadName(aTemplate, aDefault);
            }
            set
            {
                SetFreePadName(aTemplate, aDefault,value);
            }
        }
        public Board._PlaceMarkerX PlaceMarkerX { get { return this; } }

        /// <summary>
        /// PlaceMarkerX[i] passes i on unchecked. X and Y use separate interfaces with the same
        /// indexer shape, and that is what lets both indexers exist on one class.
        /// </summary>
        int _PlaceMarkerX.this[int aIndex]
        {
            get
            {
                return GetProperty_PlaceMarkerX(aIndex);
            }
            set
            {
                SetProperty_PlaceMarkerX(aIndex, value);
            }
        }
        public Board._PlaceMarkerY PlaceMarkerY { get { return this; } }

        /// <summary>
        /// The Y marker indexer, with the same forwarding as X.
        /// </summary>
        int _PlaceMarkerY.this[int aIndex]
        {
            get
            {
                return GetProperty_PlaceMarkerY(aIndex);
            }
            set
            {
                SetProperty_PlaceMarkerY(aIndex, value);
            }
        }
        /// <summary>
        /// Property getter and setter
        /// </summary>
        public Board._RoutingLayerDirections RoutingLayerDirections { get { return this; } }

        /// <summary>
        /// Indexed by layer: RoutingLayerDirections[layer] = dir calls
        /// SetState_RoutingLayerDirections(layer, dir).
        /// </summary>
        RT_PCB.TRouteLayer _RoutingLayerDirections.this[RT_PCB.TV7_LayerWrapper index]
        {
            get
            {
      return GetState_RoutingLayerDirections(index);
            }
            set
            {
                SetState_RoutingLayerDirections(index,value);
            }
        }
        public Board._SortedRules SortedRules { get { return this; } }

        /// <summary>
        /// SortedRules[kind] = null passes null on through aRuleList?.Implementation.
        /// </summary>
        ListContainer _SortedRules.this[RT_PCB.TRuleKind aRuleKind]
        {
            get
            {
      return GetProperty_SortedRules(aRuleKind);
            }
            set
            {
                SetProperty_SortedRules(aRuleKind,value);
            }
        }
#endregion // Wrappers

#region Indexer interfaces

        /// <summary>
        /// The nested interfaces give each indexer a name of its own. A type can have only one
        /// indexer per parameter list, and several here share one: _PlaceMarkerX and _PlaceMarkerY
        /// both take (int), and _LayerStackAtPoint and _BoardRegionAtPoint both take (int, int).
        /// </summary>
        public interface _BoardRegionAtPoint
        {
            Primitive this[int x, int y] { get; }
        }

        public interface _BoardRegionAtPointWithLayer
        {
            Primitive this[int x, int y, RT_PCB.TV7_LayerWrapper aLayer] { get; }
        }

        /// <summary>
        /// The only indexer interface with a string in its key; both keys are needed for get and
        /// for set.
        /// </summary>
        public interface _FreePadName
        {
            int this[string aTemplate, int aDefault] { get; set; }
        }

        public interface _InternalPlaneNetName
        {
            string this[RT_PCB.TV7_LayerWrapper aLayer] { get; set; }
        }

        /// <summary>
        /// Get-only, matching the getter-only implementation above.
        /// </summary>
        public interface _LayerObjects
        {
            LayerObject this[RT_PCB.TV7_LayerWrapper aLayer] { get; }
        }

        public interface _LayerStackAtPoint
        {
            LayerStack this[int x, int y] { get; }
        }

        public interface _LayerStackAtPointWithLayer
        {
            LayerStack this[int x, int y, RT_PCB.TV7_LayerWrapper aLayer] { get; }
        }

        public interface _LayerUsed
        {
            bool this[RT_PCB.TV7_LayerWrapper aLayer] { get; set; }
        }

        public interface _PlaceMarkerX
        {
            int this[int aIndex] { get; set; }
        }

        public interface _PlaceMarkerY
        {
            int this[int aIndex] { get; set; }
        }

        /// <summary>
        /// Get and set use the same layer key, and the value type is RT_PCB.TRouteLayer.
        /// </summary>
        public interface _RoutingLayerDirections
        {
            RT_PCB.TRouteLayer this[RT_PCB.TV7_LayerWrapper index] { get; set; }
        }

        /// <summary>
        /// Keyed by rule kind, with a ListContainer as the value in both directions.
        /// </summary>
        public interface _SortedRules
        {
            ListContainer this[RT_PCB.TRuleKind aRuleKind] { get; set; }
        }

#endregion // Indexer interfaces

#region Procedures for C# implementation

        // Procedures for C# implementation

        public PositiveMaskManager PositiveMaskManager { get { return GetProperty_PositiveMaskManager(); } }
        
        #endregion //Procedures for C# implementation

    }

}
