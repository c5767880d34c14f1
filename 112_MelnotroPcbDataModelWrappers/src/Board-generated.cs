/*
 * Board gives managed code a handle on a native board implementation. Apart from construction
 * code, each method makes a single call on Implementation and adapts types at the boundary.
 * Wrapper arguments are unwrapped with ?.Implementation, so a null wrapper reaches the native side
 * as null. Native results of board wrapper types are turned back into managed objects through
 * BaseWrapper.GetManagedWrapper<T>, and Action<Primitive> callbacks are first wrapped by
 * ProcPrimitiveWrapper.Create. The public constructors must run InvokeCreateImplementation before
 * their init step, because that step is itself a call on Implementation. The protected and private
 * accessors feed the properties and indexers declared in the other partial declaration of Board.
 */
using System;
namespace Melnotro.Pcb.DataModel.Wrappers
{

    /// <summary>
    /// Managed wrapper around the native board implementation.
    /// </summary>
    public  partial class Board : Primitive, Board._LayerStackAtPoint, Board._LayerStackAtPointWithLayer, Board._BoardRegionAtPoint, Board._BoardRegionAtPointWithLayer, Board._RoutingLayerDirections, Board._InternalPlaneNetName, Board._LayerUsed, Board._LayerObjects, Board._FreePadName, Board._PlaceMarkerX, Board._PlaceMarkerY, Board._SortedRules
    {    public Board(PCBInterfaces.IPCBDocumentInterface aServerWindow, bool forceSTree = false, bool aIsLibrary = false)
    : base( false,  false)
        {
            // Every public constructor runs InvokeCreateImplementation before its init step,
            // because the init step is a call on Implementation, which casts the implementation
            // field that CreateImplementation assigns. With the defaults, new Board(window) calls
            // InitAfterCreation_IBoardImplementation(window, false, false).
            InvokeCreateImplementation();
         Implementation.InitAfterCreation_IBoardImplementation(aServerWindow, forceSTree, aIsLibrary);
        }
    /// <summary>
    /// Same creation step as the other public constructors, but an int second argument selects this
    /// overload, which routes to InitAfterCreation3DRouted and hands the int on unchanged.
    /// </summary>
    public Board(PCBInterfaces.IPCBDocumentInterface aServerWindow, int dummy)
    : base( false,  false)
        {
            InvokeCreateImplementation();
         Implementation.InitAfterCreation3DRouted(aServerWindow, dummy);
        }
    /// <summary>
    /// With no server window and no data-model primitive, the parameterless InitAfterCreation
    /// overload runs after the creation step.
    /// </summary>
    public Board()
    : base( false,  false)
        {
            InvokeCreateImplementation();
         Implementation.InitAfterCreation();
        }
    /// <summary>
    /// Wraps an existing data-model primitive. aDMPrimitive goes to the one-argument
    /// InitAfterCreation overload with no null check here, so a null argument reaches the
    /// implementation as null.
    /// </summary>
    public Board(PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive aDMPrimitive)
    : base( false,  false)
        {
            InvokeCreateImplementation();
         Implementation.InitAfterCreation(aDMPrimitive);
        }
    /// <summary>
    /// Unlike the public constructors, this one calls neither InvokeCreateImplementation nor any
    /// init method. Both bools are ignored; they only give this overload a signature of its own.
    /// </summary>
    protected Board( bool dummy1,  bool dummy2)
    : base( false,  false) { }

        /// <summary>
        /// Returns a board built by the bare protected constructor, so on this path this class
        /// neither creates nor initialises an implementation.
        /// </summary>
        internal static Board CreateDefault()
        {
            return new Board( false,  false);
        }

        /// <summary>
        /// Gets a board implementation from the shared factory, links it back to this wrapper, and
        /// stores it in the implementation field that the Implementation property casts to
        /// IBoardImplementation.
        /// </summary>
        protected override BaseImplementation_intf.IBaseImplementation CreateImplementation()
        {
            // The factory receives IntPtr.Zero as its only argument. The result is stored in the
            // field here as well as returned, so Implementation can see it once this method ends.
            implementation = NativeImplementationFactory.Instance.CreateBoardImplementation(System.IntPtr.Zero);
            // The link back to this wrapper is set before the object is returned, so it is already
            // in place for any later call made through Implementation.
            implementation.SetManagedWrapper(this);
            return implementation;
        }

#region Properties

        /// <summary>
        /// Area and ComponentsArea each have a getter and a setter on the implementation. Density,
        /// below, has only a getter, which is why the Density property is read-only.
        /// </summary>
        protected double GetProperty_Area() { return Implementation.GetProperty_Area(); }

        protected void SetProperty_Area(double aValue) { Implementation.SetProperty_Area(aValue); }

        protected double GetProperty_Density() { return Implementation.GetProperty_Density(); }

        protected double GetProperty_ComponentsArea() { return Implementation.GetProperty_ComponentsArea(); }

        protected void SetProperty_ComponentsArea(double aValue) { Implementation.SetProperty_ComponentsArea(aValue); }

        /// <summary>
        /// Getter for WorldOriginY. Its setter, SetProperty_WorldOriginY, is much further down, and
        /// the WorldOriginY property joins the two.
        /// </summary>
        protected int GetProperty_WorldOriginY() { return Implementation.GetProperty_WorldOriginY(); }
#endregion // Properties

        // Procedures for C# implementation
        #region Procedures for C# implementation
        
        protected Primitive GetBoardRegionAtPoint(int x,int y) {
            // The native region comes back through GetManagedWrapper<Primitive>, so callers see a
            // managed Primitive. The BoardRegionAtPoint indexer reaches this method with the same
            // x and y.
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetBoardRegionAtPoint(x,y));
        }
        
        protected Primitive GetBoardRegionAtPointWithLayer(int x,int y,RT_PCB.TV7_LayerWrapper aLayer) {
            // Adds a layer to the point lookup above. The layer value crosses unchanged, and the
            // result is wrapped as a Primitive, as in the two-argument form.
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetBoardRegionAtPointWithLayer(x,y,aLayer));
        }
        
        protected LayerStack GetLayerStackAtPoint(int x,int y) {
            // Backs the LayerStackAtPoint indexer. board.LayerStackAtPoint[1000, 2000] arrives
            // here with x = 1000 and y = 2000, and the native stack is returned as a LayerStack
            // wrapper.
            return BaseWrapper.GetManagedWrapper<LayerStack>(Implementation.GetLayerStackAtPoint(x,y));
        }
        
        protected LayerStack GetLayerStackAtPointWithLayer(int x,int y,RT_PCB.TV7_LayerWrapper aLayer) {
            // The layer-aware form of the stack lookup. It is reached through
            // LayerStackAtPointWithLayer[x, y, layer] and wrapped the same way.
            return BaseWrapper.GetManagedWrapper<LayerStack>(Implementation.GetLayerStackAtPointWithLayer(x,y,aLayer));
        }
        
        protected RT_PCB.IPCB_WideStrings GetProperty_AbsentTTFontsDetectedOnLoad() {
            // Results typed as RT_PCB interfaces, such as this string list, are returned as they
            // come. Only results of board wrapper types go through GetManagedWrapper.
            return Implementation.GetProperty_AbsentTTFontsDetectedOnLoad();
        }
        
        protected AdditionalBoardRoutingInformation GetProperty_AdditionalRoutingInfo() {
            // The AdditionalRoutingInfo property exposes this wrapper read-only; this class has no
            // matching setter.
            return BaseWrapper.GetManagedWrapper<AdditionalBoardRoutingInformation>(Implementation.GetProperty_AdditionalRoutingInfo());
        }
        
        /// <summary>
        /// AreaValid is stored apart from Area. Nothing in this wrapper ties the two, so setting
        /// Area here leaves AreaValid as it was.
        /// </summary>
        protected bool GetProperty_AreaValid() {
            return Implementation.GetProperty_AreaValid();
        }
        
        /// <summary>
        /// Read and written through the AutoTraceTuningOptions property. InitAutoTraceTuningOptions
        /// further down is a separate call that takes no argument.
        /// </summary>
        protected RT_PCB.IPCB_AccordionMakerSettings GetProperty_AutoTraceTuningOptions() {
            return Implementation.GetProperty_AutoTraceTuningOptions();
        }
        
        protected BoardFabInfo GetProperty_BoardFabInfo() {
            // Wrapped as BoardFabInfo and exposed read-only through the property of the same name.
            return BaseWrapper.GetManagedWrapper<BoardFabInfo>(Implementation.GetProperty_BoardFabInfo());
        }
        
        /// <summary>
        /// Exposed read-only by the BoardID property; nothing in this class assigns it.
        /// </summary>
        protected int GetProperty_BoardID() {
            return Implementation.GetProperty_BoardID();
        }
        
        /// <summary>
        /// Surfaces as the BoardRegions property. GetBoardRegions further down is a different
        /// native call and returns a Container, not this manager.
        /// </summary>
        protected BoardRegionsManager GetProperty_BoardRegionsManager() {
            return BaseWrapper.GetManagedWrapper<BoardRegionsManager>(Implementation.GetProperty_BoardRegionsManager());
        }
        
        /// <summary>
        /// Returned without a wrapper, like the other RT_PCB interfaces. The FullComponents
        /// property uses a separate call, GetFullComponents.
        /// </summary>
        protected RT_PCB.IPCB_FullComponentsManager GetProperty_FullComponentsManager() {
            return Implementation.GetProperty_FullComponentsManager();
        }
        
        protected bool GetProperty_ComponentsAreaValid() {
            return Implementation.GetProperty_ComponentsAreaValid();
        }
        
        /// <summary>
        /// A flag that callers set and clear through ComponentsAreBeingMoved. The wrapper stores
        /// nothing, so the value read is whatever the implementation currently holds.
        /// </summary>
        protected bool GetProperty_ComponentsAreBeingMoved() {
            return Implementation.GetProperty_ComponentsAreBeingMoved();
        }
        
        /// <summary>
        /// Read-only here. RebuildConnectivityGraph further down is a separate call that takes no
        /// argument.
        /// </summary>
        protected ConnectivityGraph GetProperty_ConnectivityGraph() {
            return BaseWrapper.GetManagedWrapper<ConnectivityGraph>(Implementation.GetProperty_ConnectivityGraph());
        }
        
        /// <summary>
        /// ConstraintManagerData is a plain string; its setter is
        /// SetProperty_ConstraintManagerData, and the string crosses unchanged both ways.
        /// </summary>
        protected string GetProperty_ConstraintManagerData() {
            return Implementation.GetProperty_ConstraintManagerData();
        }
        
        /// <summary>
        /// Returns the extra data list wrapped as a StringListContainer. The per-entry methods near
        /// the end of the class take an int index instead.
        /// </summary>
        protected StringListContainer GetProperty_ConstraintManagerExtraData() {
            return BaseWrapper.GetManagedWrapper<StringListContainer>(Implementation.GetProperty_ConstraintManagerExtraData());
        }
        
        protected RT_PCB.IPCB_CounterHoleParamsPresetList GetProperty_CounterHoleParamsPresetList() {
            return Implementation.GetProperty_CounterHoleParamsPresetList();
        }
        
        protected CursorSnapOptions GetProperty_CursorSnapOptions() {
            return BaseWrapper.GetManagedWrapper<CursorSnapOptions>(Implementation.GetProperty_CursorSnapOptions());
        }
        
        protected bool GetProperty_CustomShapeCompatibilityMode() {
            return Implementation.GetProperty_CustomShapeCompatibilityMode();
        }
        
        /// <summary>
        /// Read-only through DataIntegrityMonitor and returned as the interface the implementation
        /// gives, with no conversion.
        /// </summary>
        protected EventHandlerInterfaceDecl.IPCB_DataIntegrityMonitor GetProperty_DataIntegrityMonitor() {
            return Implementation.GetProperty_DataIntegrityMonitor();
        }
        
        /// <summary>
        /// The data model is returned as a raw IPCBDM_DataModel interface and has no setter in this
        /// class.
        /// </summary>
        protected PCBDataModel.Interfaces.DataModel.IPCBDM_DataModel GetProperty_DataModel() {
            return Implementation.GetProperty_DataModel();
        }
        
        protected DiePadBondInfo GetProperty_DiePadBondInfo() {
            return BaseWrapper.GetManagedWrapper<DiePadBondInfo>(Implementation.GetProperty_DiePadBondInfo());
        }
        
        protected bool GetProperty_DisableGraphicalView() {
            return Implementation.GetProperty_DisableGraphicalView();
        }
        
        /// <summary>
        /// Wrapped as DrillManager. GetFirstDrillTable and ContainsDrillTable are separate native
        /// calls.
        /// </summary>
        protected DrillManager GetProperty_DrillManager() {
            return BaseWrapper.GetManagedWrapper<DrillManager>(Implementation.GetProperty_DrillManager());
        }
        
        /// <summary>
        /// The setter for EditingFromTos sits far below, among the indexer accessors; the
        /// EditingFromTos property pairs the two.
        /// </summary>
        protected bool GetProperty_EditingFromTos() {
            return Implementation.GetProperty_EditingFromTos();
        }
        
        /// <summary>
        /// The GraphicalViewConfiguration property reads here but writes through
        /// SetState_GraphicalViewConfiguration, so get and set reach native calls with different
        /// names.
        /// </summary>
        protected GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 GetProperty_GraphicalViewConfiguration() {
            return Implementation.GetProperty_GraphicalViewConfiguration();
        }
        
        protected GridManager GetProperty_GridManager() {
            return BaseWrapper.GetManagedWrapper<GridManager>(Implementation.GetProperty_GridManager());
        }
        
        /// <summary>
        /// Read-only as a property; the public SetGuidsLoadedFromFile is the setter for this value.
        /// </summary>
        protected bool GetProperty_GuidsLoadedFromFile() {
            return Implementation.GetProperty_GuidsLoadedFromFile();
        }
        
        protected RT_PCB.IPCB_HealthCheckManager GetProperty_HealthCheckerManager() {
            return Implementation.GetProperty_HealthCheckerManager();
        }
        
        /// <summary>
        /// Backs BoardInsightViewConfigurationName, a property whose name is longer than the
        /// accessor's.
        /// </summary>
        protected string GetProperty_InsightViewConfigurationName() {
            return Implementation.GetProperty_InsightViewConfigurationName();
        }
        
        /// <summary>
        /// Is3DRouted is read-only; this class has no setter for it.
        /// </summary>
        protected bool GetProperty_Is3DRouted() {
            return Implementation.GetProperty_Is3DRouted();
        }
        
        protected bool GetProperty_IsDestroying() {
            return Implementation.GetProperty_IsDestroying();
        }
        
        protected bool GetProperty_IsLibrary() {
            return Implementation.GetProperty_IsLibrary();
        }
        
        protected bool GetProperty_LayersColorsLoaded() {
            return Implementation.GetProperty_LayersColorsLoaded();
        }
        
        /// <summary>
        /// Read by the LoadingComponentFromLibrary property, whose setter calls the public
        /// SetLoadingComponentFromLibrary instead of a SetProperty_ method.
        /// </summary>
        protected bool GetProperty_LoadingComponentFromLibrary() {
            return Implementation.GetProperty_LoadingComponentFromLibrary();
        }
        
        /// <summary>
        /// Values typed as nint, such as this one, PadViaCache, PadViaLibrary and RoutingOptions,
        /// come back with no wrapper. Whatever integer the implementation returns reaches the
        /// caller unchanged, zero included.
        /// </summary>
        protected nint GetProperty_ManualRoute_LastViaTemplate() {
            return Implementation.GetProperty_ManualRoute_LastViaTemplate();
        }
        
        protected nint GetProperty_PadViaCache() {
            return Implementation.GetProperty_PadViaCache();
        }
        
        protected nint GetProperty_PadViaLibrary() {
            return Implementation.GetProperty_PadViaLibrary();
        }
        
        protected PCB3DMovieMakerInterfaces.IPCB3DMovieManager GetProperty_PCB3DMovieManager() {
            return Implementation.GetProperty_PCB3DMovieManager();
        }
        
        protected PinPairsManager GetProperty_PinPairsManager() {
            return BaseWrapper.GetManagedWrapper<PinPairsManager>(Implementation.GetProperty_PinPairsManager());
        }
        
        protected bool GetProperty_PlaceComponent() {
            return Implementation.GetProperty_PlaceComponent();
        }
        
        /// <summary>
        /// Read by PolygonNameTemplate. Its setter is SetPolygonNameTemplate, which has no
        /// SetProperty_ prefix.
        /// </summary>
        protected RT_PCB.TPolygonNameTemplates GetProperty_PolygonNameTemplate() {
            return Implementation.GetProperty_PolygonNameTemplate();
        }
        
        /// <summary>
        /// Read only by the PositiveMaskManager property in the other partial declaration; there is
        /// no setter.
        /// </summary>
        protected PositiveMaskManager GetProperty_PositiveMaskManager() {
            return BaseWrapper.GetManagedWrapper<PositiveMaskManager>(Implementation.GetProperty_PositiveMaskManager());
        }
        
        /// <summary>
        /// The broadcaster and the notify object below are separate accessors. Both are read-only
        /// and both are returned as raw interfaces.
        /// </summary>
        protected RT_PCB.IPCB_EventBroadcaster GetProperty_PrimChangesBroadcaster() {
            return Implementation.GetProperty_PrimChangesBroadcaster();
        }
        
        protected RT_PCB.IPCB_LivePrimitiveChanges GetProperty_PrimChangesNotify() {
            return Implementation.GetProperty_PrimChangesNotify();
        }
        
        protected PrimitiveCounter GetProperty_PrimitiveCounter() {
            return BaseWrapper.GetManagedWrapper<PrimitiveCounter>(Implementation.GetProperty_PrimitiveCounter());
        }
        
        /// <summary>
        /// Read by PrintedElectronicsTool. Replacing it through SetProperty_PrintedElectronicsTool,
        /// creating one with CreatePrintedElectronicsTool and releasing it with
        /// FreePrintedElectronicsTool are three separate calls.
        /// </summary>
        protected PrintedElectronicsPrimitives GetProperty_PrintedElectronicsTool() {
            return BaseWrapper.GetManagedWrapper<PrintedElectronicsPrimitives>(Implementation.GetProperty_PrintedElectronicsTool());
        }
        
        protected ReuseBlockManager GetProperty_ReuseBlockManager() {
            return BaseWrapper.GetManagedWrapper<ReuseBlockManager>(Implementation.GetProperty_ReuseBlockManager());
        }
        
        protected RouteGuideData GetProperty_RouteGuideData() {
            return BaseWrapper.GetManagedWrapper<RouteGuideData>(Implementation.GetProperty_RouteGuideData());
        }
        
        protected nint GetProperty_RoutingOptions() {
            return Implementation.GetProperty_RoutingOptions();
        }
        
        protected PcbSelectionFilter GetProperty_SelectionFilter() {
            return BaseWrapper.GetManagedWrapper<PcbSelectionFilter>(Implementation.GetProperty_SelectionFilter());
        }
        
        /// <summary>
        /// Asks the implementation for its document interface instead of keeping a copy here. The
        /// constructors hand aServerWindow to the init step and store nothing themselves.
        /// </summary>
        protected PCBInterfaces.IPCBDocumentInterface GetProperty_ServerWindow() {
            return Implementation.GetProperty_ServerWindow();
        }
        
        /// <summary>
        /// Read and written by SignalLayerPourIndexMaxCount. SignalLayerPourIndexMaxCount_Init and
        /// SignalLayerPourIndexMaxCount_GetNextValue further down are separate native calls.
        /// </summary>
        protected int GetProperty_SignalLayerPourIndexMaxCount() {
            return Implementation.GetProperty_SignalLayerPourIndexMaxCount();
        }
        
        /// <summary>
        /// The SilkscreenClipperSettings property writes through the public
        /// SetSilkscreenClipperSettings, not through a protected SetProperty_ method.
        /// </summary>
        protected RT_PCB.IPCB_SilkscreenClipperSettings GetProperty_SilkscreenClipperSettings() {
            return Implementation.GetProperty_SilkscreenClipperSettings();
        }
        
        protected SimulationManager GetProperty_SimulationManager() {
            return BaseWrapper.GetManagedWrapper<SimulationManager>(Implementation.GetProperty_SimulationManager());
        }
        
        protected bool GetProperty_SkipRebuldingSplitPlanesAfterLoad() {
            return Implementation.GetProperty_SkipRebuldingSplitPlanesAfterLoad();
        }
        
        /// <summary>
        /// The native warehouse is wrapped as SpecialSpatialWarehouseSafe.
        /// SpecialWarehouse_Register and SpecialWarehouse_CancelRegistration are separate calls
        /// that take one primitive each.
        /// </summary>
        protected SpecialSpatialWarehouseSafe GetProperty_SpecialSpatialWarehouse() {
            return BaseWrapper.GetManagedWrapper<SpecialSpatialWarehouseSafe>(Implementation.GetProperty_SpecialSpatialWarehouse());
        }
        
        /// <summary>
        /// The StateId property is read-only. IncrementStateId is a separate public call, and
        /// StackStateID returns an int from yet another native call.
        /// </summary>
        protected uint GetProperty_StateId() {
            return Implementation.GetProperty_StateId();
        }
        
        protected RT_PCB.ITeardropOptions GetProperty_TeardropOptions() {
            return Implementation.GetProperty_TeardropOptions();
        }
        
        /// <summary>
        /// Backs Timestamp, which has a different casing from the accessor. Like StateId it is
        /// read-only as a property, with IncrementTimestamp as a separate call.
        /// </summary>
        protected uint GetProperty_TimeStamp() {
            return Implementation.GetProperty_TimeStamp();
        }
        
        protected TrivialUnionManager GetProperty_TrivialUnionManager() {
            return BaseWrapper.GetManagedWrapper<TrivialUnionManager>(Implementation.GetProperty_TrivialUnionManager());
        }
        
        /// <summary>
        /// Set-only here. The UndoRedo property pairs it with the public GetState_UndoRedo, and
        /// DestroyUndoRedo is a separate call.
        /// </summary>
        protected void SetProperty_UndoRedo(nint aValue) {
            Implementation.SetProperty_UndoRedo(aValue);
        }
        
        /// <summary>
        /// Surfaces as UnionManager with the type SmartUnionManager. TrivialUnionManager has its
        /// own getter above.
        /// </summary>
        protected SmartUnionManager GetProperty_UnionManager() {
            return BaseWrapper.GetManagedWrapper<SmartUnionManager>(Implementation.GetProperty_UnionManager());
        }
        
        protected bool GetProperty_UseChooseComponentDlg() {
            return Implementation.GetProperty_UseChooseComponentDlg();
        }
        
        protected bool GetProperty_UseConstraintManager() {
            return Implementation.GetProperty_UseConstraintManager();
        }
        
        /// <summary>
        /// Read and written by UseSubstackRules. TempUseSubstackRules further down takes a bool and
        /// returns an object from a different native call.
        /// </summary>
        protected bool GetProperty_UseSubstackRules() {
            return Implementation.GetProperty_UseSubstackRules();
        }
        
        protected RT_PCB.IPCB_ViaStructureManager GetProperty_ViaStructureManager() {
            return Implementation.GetProperty_ViaStructureManager();
        }
        
        /// <summary>
        /// The viewport is a raw interface in both directions: SetProperty_Viewport takes an
        /// RT_PCB.IPCB_Viewport with no unwrapping.
        /// </summary>
        protected RT_PCB.IPCB_Viewport GetProperty_Viewport() {
            return Implementation.GetProperty_Viewport();
        }
        
        /// <summary>
        /// WorkInProgress is a read-only nint, passed back unwrapped.
        /// </summary>
        protected nint GetProperty_WorkInProgress() {
            return Implementation.GetProperty_WorkInProgress();
        }
        
        protected int GetProperty_WorldOriginX() {
            return Implementation.GetProperty_WorldOriginX();
        }
        
        /// <summary>
        /// A raw nint view of the cache. The clear, remove and collect methods at the end of the
        /// class work through primitives, layers and callbacks instead.
        /// </summary>
        protected nint GetProperty_ZAxisClearanceGeometryCache() {
            return Implementation.GetProperty_ZAxisClearanceGeometryCache();
        }
        
        /// <summary>
        /// Read by ZoomOnViolations, whose setter is SetZoomOnViolations further down.
        /// Navigate_ZoomOnViolations is a different call: it takes a group and returns a bool.
        /// </summary>
        protected bool GetProperty_ZoomOnViolations() {
            return Implementation.GetProperty_ZoomOnViolations();
        }
        
        /// <summary>
        /// SetPolygonNameTemplate takes the template enum unchanged and is the setter behind
        /// PolygonNameTemplate.
        /// </summary>
        protected void SetPolygonNameTemplate(RT_PCB.TPolygonNameTemplates aValue) {
            Implementation.SetPolygonNameTemplate(aValue);
        }
        
        /// <summary>
        /// Clearing AreaValid here does not reset Area; the two are written by separate calls.
        /// </summary>
        protected void SetProperty_AreaValid(bool aValue) {
            Implementation.SetProperty_AreaValid(aValue);
        }
        
        protected void SetProperty_AutoTraceTuningOptions(RT_PCB.IPCB_AccordionMakerSettings aValue) {
            Implementation.SetProperty_AutoTraceTuningOptions(aValue);
        }
        
        protected void SetProperty_ComponentsAreaValid(bool aValue) {
            Implementation.SetProperty_ComponentsAreaValid(aValue);
        }
        
        protected void SetProperty_ComponentsAreBeingMoved(bool aValue) {
            Implementation.SetProperty_ComponentsAreBeingMoved(aValue);
        }
        
        /// <summary>
        /// The constraint data string crosses unchanged; a null string is handed on as null.
        /// </summary>
        protected void SetProperty_ConstraintManagerData(string aValue) {
            Implementation.SetProperty_ConstraintManagerData(aValue);
        }
        
        protected void SetProperty_CounterHoleParamsPresetList(RT_PCB.IPCB_CounterHoleParamsPresetList aValue) {
            Implementation.SetProperty_CounterHoleParamsPresetList(aValue);
        }
        
        protected void SetProperty_CustomShapeCompatibilityMode(bool aValue) {
            Implementation.SetProperty_CustomShapeCompatibilityMode(aValue);
        }
        
        protected void SetProperty_DisableGraphicalView(bool aValue) {
            Implementation.SetProperty_DisableGraphicalView(aValue);
        }
        
        /// <summary>
        /// Setter for FaceFillingOptions; the property reads through the public
        /// GetState_FaceFillingOptions. The value type is the same as for AutoTraceTuningOptions,
        /// but the two go to different native calls.
        /// </summary>
        protected void SetProperty_FaceFillingOptions(RT_PCB.IPCB_AccordionMakerSettings aValue) {
            Implementation.SetProperty_FaceFillingOptions(aValue);
        }
        
        protected void SetProperty_InsightViewConfigurationName(string aValue) {
            Implementation.SetProperty_InsightViewConfigurationName(aValue);
        }
        
        protected void SetProperty_LayersColorsLoaded(bool aValue) {
            Implementation.SetProperty_LayersColorsLoaded(aValue);
        }
        
        protected void SetProperty_PlaceComponent(bool aValue) {
            Implementation.SetProperty_PlaceComponent(aValue);
        }
        
        /// <summary>
        /// Writing the maximum here is separate from SignalLayerPourIndexMaxCount_Init and
        /// _GetNextValue, which take no value.
        /// </summary>
        protected void SetProperty_SignalLayerPourIndexMaxCount(int aValue) {
            Implementation.SetProperty_SignalLayerPourIndexMaxCount(aValue);
        }
        
        protected void SetProperty_SkipRebuldingSplitPlanesAfterLoad(bool aValue) {
            Implementation.SetProperty_SkipRebuldingSplitPlanesAfterLoad(aValue);
        }
        
        protected void SetProperty_UseChooseComponentDlg(bool aValue) {
            Implementation.SetProperty_UseChooseComponentDlg(aValue);
        }
        
        protected void SetProperty_UseConstraintManager(bool aValue) {
            Implementation.SetProperty_UseConstraintManager(aValue);
        }
        
        protected void SetProperty_UseSubstackRules(bool aValue) {
            Implementation.SetProperty_UseSubstackRules(aValue);
        }
        
        protected void SetProperty_Viewport(RT_PCB.IPCB_Viewport aValue) {
            Implementation.SetProperty_Viewport(aValue);
        }
        
        /// <summary>
        /// Setter for ViewportsAreVisible. The property reads through the private
        /// GetState_Internal_ViewportsAreVisible, and the public GetState_ViewportsAreVisible is a
        /// third, separate call.
        /// </summary>
        protected void SetProperty_ViewportsAreVisible(bool aValue) {
            Implementation.SetProperty_ViewportsAreVisible(aValue);
        }
        
        /// <summary>
        /// Returned as object, so callers must cast it; the wrapper adds no type.
        /// </summary>
        protected object GetProperty_ViewLayerSet() {
            return Implementation.GetProperty_ViewLayerSet();
        }
        
        protected GroupHighlightManager GetProperty_HighlightManager() {
            return BaseWrapper.GetManagedWrapper<GroupHighlightManager>(Implementation.GetProperty_HighlightManager());
        }
        
        /// <summary>
        /// The ImpedanceEvaluator property reads here and writes through
        /// SetProperty_FImpedanceEvaluator, just below.
        /// </summary>
        protected ImpedanceEvaluator GetProperty_ImpedanceEvaluator() {
            return BaseWrapper.GetManagedWrapper<ImpedanceEvaluator>(Implementation.GetProperty_ImpedanceEvaluator());
        }
        
        /// <summary>
        /// aValue?.Implementation turns a null wrapper into a null argument, so assigning null
        /// hands null to the implementation.
        /// </summary>
        protected void SetProperty_FImpedanceEvaluator(ImpedanceEvaluator aValue) {
            Implementation.SetProperty_FImpedanceEvaluator(aValue?.Implementation);
        }
        
        protected void SetProperty_PrintedElectronicsTool(PrintedElectronicsPrimitives aValue) {
            Implementation.SetProperty_PrintedElectronicsTool(aValue?.Implementation);
        }
        
        /// <summary>
        /// Named GetSate_ExportFullGeometry. The ExportFullGeometry property pairs it with
        /// SetState_ExportFullGeometry further down.
        /// </summary>
        protected bool GetSate_ExportFullGeometry() {
            return Implementation.GetSate_ExportFullGeometry();
        }
        
        /// <summary>
        /// Indexed by layer. It backs RoutingLayerDirections[layer], and the setter below takes the
        /// same layer first and the direction second.
        /// </summary>
        protected RT_PCB.TRouteLayer GetState_RoutingLayerDirections(RT_PCB.TV7_LayerWrapper index) {
            return Implementation.GetState_RoutingLayerDirections(index);
        }
        
        protected void SetState_RoutingLayerDirections(RT_PCB.TV7_LayerWrapper index,RT_PCB.TRouteLayer aValue) {
            Implementation.SetState_RoutingLayerDirections(index,aValue);
        }
        
        /// <summary>
        /// The visible-grid accessors form two parallel sets, Big and plain, each with a unit, a
        /// size and a multiplication factor. Each value has its own native getter and setter, and
        /// this class derives none of them from the others.
        /// </summary>
        protected RT_PCB.TUnit GetState_BigVisibleGridUnit() {
            return Implementation.GetState_BigVisibleGridUnit();
        }
        
        protected void SetState_BigVisibleGridUnit(RT_PCB.TUnit gridUnit) {
            Implementation.SetState_BigVisibleGridUnit(gridUnit);
        }
        
        protected RT_PCB.TUnit GetState_VisibleGridUnit() {
            return Implementation.GetState_VisibleGridUnit();
        }
        
        protected void SetState_VisibleGridUnit(RT_PCB.TUnit gridUnit) {
            Implementation.SetState_VisibleGridUnit(gridUnit);
        }
        
        protected double GetState_BigVisibleGridSize() {
            return Implementation.GetState_BigVisibleGridSize();
        }
        
        protected void SetState_BigVisibleGridSize(double gridSize) {
            Implementation.SetState_BigVisibleGridSize(gridSize);
        }
        
        protected double GetState_VisibleGridSize() {
            return Implementation.GetState_VisibleGridSize();
        }
        
        protected void SetState_VisibleGridSize(double gridSize) {
            Implementation.SetState_VisibleGridSize(gridSize);
        }
        
        protected double GetState_BigVisibleGridMultFactor() {
            return Implementation.GetState_BigVisibleGridMultFactor();
        }
        
        protected void SetState_BigVisibleGridMultFactor(double multFact) {
            Implementation.SetState_BigVisibleGridMultFactor(multFact);
        }
        
        protected double GetState_VisibleGridMultFactor() {
            return Implementation.GetState_VisibleGridMultFactor();
        }
        
        protected void SetState_VisibleGridMultFactor(double multFact) {
            Implementation.SetState_VisibleGridMultFactor(multFact);
        }
        
        /// <summary>
        /// SyncWithComponentGrid is a plain flag here. The component grid sizes below are
        /// read-only, with no setter in this class.
        /// </summary>
        protected bool GetState_SyncWithComponentGrid() {
            return Implementation.GetState_SyncWithComponentGrid();
        }
        
        protected void SetState_SyncWithComponentGrid(bool value) {
            Implementation.SetState_SyncWithComponentGrid(value);
        }
        
        /// <summary>
        /// ComponentGridSize, ComponentGridSizeX and ComponentGridSizeY are three separate native
        /// reads, so a caller who wants both axes makes two calls.
        /// </summary>
        protected double GetState_ComponentGridSize() {
            return Implementation.GetState_ComponentGridSize();
        }
        
        protected double GetState_ComponentGridSizeX() {
            return Implementation.GetState_ComponentGridSizeX();
        }
        
        protected double GetState_ComponentGridSizeY() {
            return Implementation.GetState_ComponentGridSizeY();
        }
        
        /// <summary>
        /// Each electrical grid setting maps to one native getter and one setter.
        /// ElectricalGridEnabled_FlagValue further down is a separate read, not this getter.
        /// </summary>
        protected bool GetState_ElectricalGridEnabled() {
            return Implementation.GetState_ElectricalGridEnabled();
        }
        
        protected void SetState_ElectricalGridEnabled(bool value) {
            Implementation.SetState_ElectricalGridEnabled(value);
        }
        
        protected bool GetState_ElectricalGridUseAllLayers() {
            return Implementation.GetState_ElectricalGridUseAllLayers();
        }
        
        protected void SetState_ElectricalGridUseAllLayers(bool value) {
            Implementation.SetState_ElectricalGridUseAllLayers(value);
        }
        
        protected bool GetState_ElectricalGridSnapToBoardOutline() {
            return Implementation.GetState_ElectricalGridSnapToBoardOutline();
        }
        
        protected void SetState_ElectricalGridSnapToBoardOutline(bool value) {
            Implementation.SetState_ElectricalGridSnapToBoardOutline(value);
        }
        
        /// <summary>
        /// The range is an int and the multiplier a double. Their setters follow both getters
        /// rather than each sitting beside its getter.
        /// </summary>
        protected int GetState_ElectricalGridRange() {
            return Implementation.GetState_ElectricalGridRange();
        }
        
        protected double GetState_ElectricalGridMult() {
            return Implementation.GetState_ElectricalGridMult();
        }
        
        protected void SetState_ElectricalGridRange(int value) {
            Implementation.SetState_ElectricalGridRange(value);
        }
        
        protected void SetState_ElectricalGridMult(double value) {
            Implementation.SetState_ElectricalGridMult(value);
        }
        
        protected bool GetState_ObjectGuideSnapEnabled() {
            return Implementation.GetState_ObjectGuideSnapEnabled();
        }
        
        protected void SetState_ObjectGuideSnapEnabled(bool value) {
            Implementation.SetState_ObjectGuideSnapEnabled(value);
        }
        
        /// <summary>
        /// FilterView and GraphicalViewState both cross as object. The view state has a setter;
        /// FilterView does not.
        /// </summary>
        protected object GetProperty_FilterView() {
            return Implementation.GetProperty_FilterView();
        }
        
        protected object GetState_GraphicalViewState() {
            return Implementation.GetState_GraphicalViewState();
        }
        
        protected void SetState_GraphicalViewState(object aViewState) {
            Implementation.SetState_GraphicalViewState(aViewState);
        }
        
        protected void SetState_GraphicalViewConfiguration(GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 aViewConfig) {
            Implementation.SetState_GraphicalViewConfiguration(aViewConfig);
        }
        
        /// <summary>
        /// Wrapped as PCBExpressionEngine. The setter below unwraps with value?.Implementation, so
        /// null passes through as null. InvalidateScopeTester and ValidateScopeTester are separate
        /// calls.
        /// </summary>
        protected PCBExpressionEngine GetState_ScopeTestEngine() {
            return BaseWrapper.GetManagedWrapper<PCBExpressionEngine>(Implementation.GetState_ScopeTestEngine());
        }
        
        protected void SetState_ScopeTestEngine(PCBExpressionEngine value) {
            Implementation.SetState_ScopeTestEngine(value?.Implementation);
        }
        
        protected bool GetState_IsLocked() {
            return Implementation.GetState_IsLocked();
        }
        
        protected void SetState_IsLocked(bool value) {
            Implementation.SetState_IsLocked(value);
        }
        
        /// <summary>
        /// Each board bound takes one native call, so reading BoardMinimumX, BoardMinimumY,
        /// BoardMaximumX and BoardMaximumY makes four calls with no caching here. None of them has
        /// a setter.
        /// </summary>
        protected int GetState_BoardMaximumX() {
            return Implementation.GetState_BoardMaximumX();
        }
        
        protected int GetState_BoardMaximumY() {
            return Implementation.GetState_BoardMaximumY();
        }
        
        protected int GetState_BoardMinimumX() {
            return Implementation.GetState_BoardMinimumX();
        }
        
        protected int GetState_BoardMinimumY() {
            return Implementation.GetState_BoardMinimumY();
        }
        
        /// <summary>
        /// OriginX and OriginY are settable ints. Origin below returns a single TCoordPointWrapper
        /// and has no setter.
        /// </summary>
        protected int GetProperty_OriginX() {
            return Implementation.GetProperty_OriginX();
        }
        
        protected void SetProperty_OriginX(int aValue) {
            Implementation.SetProperty_OriginX(aValue);
        }
        
        protected int GetProperty_OriginY() {
            return Implementation.GetProperty_OriginY();
        }
        
        protected void SetProperty_OriginY(int aValue) {
            Implementation.SetProperty_OriginY(aValue);
        }
        
        /// <summary>
        /// Setters for the world origin. The getters are WorldOriginY near the top of the class and
        /// WorldOriginX above.
        /// </summary>
        protected void SetProperty_WorldOriginX(int aValue) {
            Implementation.SetProperty_WorldOriginX(aValue);
        }
        
        protected void SetProperty_WorldOriginY(int aValue) {
            Implementation.SetProperty_WorldOriginY(aValue);
        }
        
        /// <summary>
        /// Returned as a TCoordPointWrapper; the Origin property exposes it read-only.
        /// </summary>
        protected RT_PCB.TCoordPointWrapper GetState_Origin() {
            return Implementation.GetState_Origin();
        }
        
        /// <summary>
        /// TrackChanges is read-only; this class has no setter for it.
        /// </summary>
        protected bool GetTrackChanges() {
            return Implementation.GetTrackChanges();
        }
        
        /// <summary>
        /// FileGUID is a string with a getter and a setter. GenerateUniqueID further down is a
        /// separate call.
        /// </summary>
        protected string GetProperty_FileGUID() {
            return Implementation.GetProperty_FileGUID();
        }
        
        protected void SetProperty_FileGUID(string value) {
            Implementation.SetProperty_FileGUID(value);
        }
        
        /// <summary>
        /// The board outline model data is spread over three accessor pairs: a uint checksum, a
        /// mesh name string and the stale model primitive below.
        /// </summary>
        protected uint GetProperty_CheckSum_ModelUsedForBoardOutline() {
            return Implementation.GetProperty_CheckSum_ModelUsedForBoardOutline();
        }
        
        protected void SetProperty_CheckSum_ModelUsedForBoardOutline(uint value) {
            Implementation.SetProperty_CheckSum_ModelUsedForBoardOutline(value);
        }
        
        protected string GetProperty_Name_MeshUsedForBoardOutline() {
            return Implementation.GetProperty_Name_MeshUsedForBoardOutline();
        }
        
        protected void SetProperty_Name_MeshUsedForBoardOutline(string value) {
            Implementation.SetProperty_Name_MeshUsedForBoardOutline(value);
        }
        
        protected Primitive GetProperty_Stale_ModelUsedForBoardOutline() {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetProperty_Stale_ModelUsedForBoardOutline());
        }
        
        /// <summary>
        /// A null primitive crosses as null through value?.Implementation.
        /// </summary>
        protected void SetProperty_Stale_ModelUsedForBoardOutline(Primitive value) {
            Implementation.SetProperty_Stale_ModelUsedForBoardOutline(value?.Implementation);
        }
        
        /// <summary>
        /// MissingModelsOnLoad and StaleModelsOnLoad are two independent flags, each with its own
        /// getter and setter.
        /// </summary>
        protected bool GetProperty_MissingModelsOnLoad() {
            return Implementation.GetProperty_MissingModelsOnLoad();
        }
        
        protected void SetProperty_MissingModelsOnLoad(bool value) {
            Implementation.SetProperty_MissingModelsOnLoad(value);
        }
        
        protected bool GetProperty_StaleModelsOnLoad() {
            return Implementation.GetProperty_StaleModelsOnLoad();
        }
        
        protected void SetProperty_StaleModelsOnLoad(bool value) {
            Implementation.SetProperty_StaleModelsOnLoad(value);
        }
        
        protected PCBInterfaces.IPCB_FileVersionInfoList GetProperty_FileVersionInfoList() {
            return Implementation.GetProperty_FileVersionInfoList();
        }
        
        protected void SetProperty_FileVersionInfoList(PCBInterfaces.IPCB_FileVersionInfoList value) {
            Implementation.SetProperty_FileVersionInfoList(value);
        }
        
        /// <summary>
        /// Takes the marker index as a plain int, with no range check here. board.PlaceMarkerX[3] =
        /// 500 ends in SetProperty_PlaceMarkerX(3, 500) below.
        /// </summary>
        protected int GetProperty_PlaceMarkerX(int aIndex) {
            return Implementation.GetProperty_PlaceMarkerX(aIndex);
        }
        
        protected void SetProperty_PlaceMarkerX(int aIndex,int aValue) {
            Implementation.SetProperty_PlaceMarkerX(aIndex,aValue);
        }
        
        /// <summary>
        /// The Y counterpart of PlaceMarkerX. The index is not checked here either, and the X and Y
        /// of one marker take two separate calls.
        /// </summary>
        protected int GetProperty_PlaceMarkerY(int aIndex) {
            return Implementation.GetProperty_PlaceMarkerY(aIndex);
        }
        
        protected void SetProperty_PlaceMarkerY(int aIndex,int aValue) {
            Implementation.SetProperty_PlaceMarkerY(aIndex,aValue);
        }
        
        /// <summary>
        /// Wrapped as LayerToCoordWrapper; the ManualRoute_LastWidth property has no setter.
        /// </summary>
        protected LayerToCoordWrapper GetProperty_ManualRoute_LastWidth() {
            return BaseWrapper.GetManagedWrapper<LayerToCoordWrapper>(Implementation.GetProperty_ManualRoute_LastWidth());
        }
        
        /// <summary>
        /// The last via style has a getter and a setter; the setter unwraps with
        /// value?.Implementation.
        /// </summary>
        protected ViaStyleParams GetProperty_ManualRoute_LastViaStyle() {
            return BaseWrapper.GetManagedWrapper<ViaStyleParams>(Implementation.GetProperty_ManualRoute_LastViaStyle());
        }
        
        protected void SetProperty_ManualRoute_LastViaStyle(ViaStyleParams value) {
            Implementation.SetProperty_ManualRoute_LastViaStyle(value?.Implementation);
        }
        
        protected int GetProperty_LastTargetLength() {
            return Implementation.GetProperty_LastTargetLength();
        }
        
        protected void SetProperty_LastTargetLength(int value) {
            Implementation.SetProperty_LastTargetLength(value);
        }
        
        /// <summary>
        /// LoadFormat is a plain string property. LoadFormatIsCurrent is a separate bool check
        /// further down.
        /// </summary>
        protected string GetProperty_LoadFormat() {
            return Implementation.GetProperty_LoadFormat();
        }
        
        protected void SetProperty_LoadFormat(string value) {
            Implementation.SetProperty_LoadFormat(value);
        }
        
        protected string GetProperty_BoardLoadErrorMessage() {
            return Implementation.GetProperty_BoardLoadErrorMessage();
        }
        
        protected void SetProperty_BoardLoadErrorMessage(string value) {
            Implementation.SetProperty_BoardLoadErrorMessage(value);
        }
        
        /// <summary>
        /// Board options cross as nint in both directions, with no wrapping or checking.
        /// </summary>
        protected nint GetProperty_BoardOptions() {
            return Implementation.GetProperty_BoardOptions();
        }
        
        protected void SetProperty_BoardOptions(nint value) {
            Implementation.SetProperty_BoardOptions(value);
        }
        
        /// <summary>
        /// The DisplayUnit property uses this pair, while the public GetState_DisplayUnit and
        /// SetState_DisplayUnit further down go to other native calls.
        /// </summary>
        protected RT_PCB.TUnit GetProperty_DisplayUnit() {
            return Implementation.GetProperty_DisplayUnit();
        }
        
        protected void SetProperty_DisplayUnit(RT_PCB.TUnit value) {
            Implementation.SetProperty_DisplayUnit(value);
        }
        
        /// <summary>
        /// In the same way, SnapGridUnit uses these accessors, and SetState_SnapGridUnit is a
        /// separate public call.
        /// </summary>
        protected RT_PCB.TUnit GetProperty_SnapGridUnit() {
            return Implementation.GetProperty_SnapGridUnit();
        }
        
        protected void SetProperty_SnapGridUnit(RT_PCB.TUnit value) {
            Implementation.SetProperty_SnapGridUnit(value);
        }
        
        /// <summary>
        /// TrackGridSize and ViaGridSize are independent doubles, separate from the private
        /// SnapGridSize accessors lower down.
        /// </summary>
        protected double GetProperty_TrackGridSize() {
            return Implementation.GetProperty_TrackGridSize();
        }
        
        protected void SetProperty_TrackGridSize(double value) {
            Implementation.SetProperty_TrackGridSize(value);
        }
        
        protected double GetProperty_ViaGridSize() {
            return Implementation.GetProperty_ViaGridSize();
        }
        
        protected void SetProperty_ViaGridSize(double value) {
            Implementation.SetProperty_ViaGridSize(value);
        }
        
        /// <summary>
        /// The selected objects, selection history, selection memory manager, view manager and
        /// sheet all share one shape: a getter that wraps and a setter that unwraps with
        /// ?.Implementation.
        /// </summary>
        protected SelectedObjects GetProperty_SelectedObjects() {
            return BaseWrapper.GetManagedWrapper<SelectedObjects>(Implementation.GetProperty_SelectedObjects());
        }
        
        protected void SetProperty_SelectedObjects(SelectedObjects value) {
            Implementation.SetProperty_SelectedObjects(value?.Implementation);
        }
        
        protected SelectionHistory GetProperty_SelectionHistory() {
            return BaseWrapper.GetManagedWrapper<SelectionHistory>(Implementation.GetProperty_SelectionHistory());
        }
        
        protected void SetProperty_SelectionHistory(SelectionHistory value) {
            Implementation.SetProperty_SelectionHistory(value?.Implementation);
        }
        
        protected SelectionMemoryManager GetProperty_SelectionMemoryManager() {
            return BaseWrapper.GetManagedWrapper<SelectionMemoryManager>(Implementation.GetProperty_SelectionMemoryManager());
        }
        
        protected void SetProperty_SelectionMemoryManager(SelectionMemoryManager value) {
            Implementation.SetProperty_SelectionMemoryManager(value?.Implementation);
        }
        
        protected ViewManager GetProperty_ViewManager() {
            return BaseWrapper.GetManagedWrapper<ViewManager>(Implementation.GetProperty_ViewManager());
        }
        
        protected void SetProperty_ViewManager(ViewManager value) {
            Implementation.SetProperty_ViewManager(value?.Implementation);
        }
        
        protected PCBSheet GetProperty_PCBSheet() {
            return BaseWrapper.GetManagedWrapper<PCBSheet>(Implementation.GetProperty_PCBSheet());
        }
        
        protected void SetProperty_PCBSheet(PCBSheet value) {
            Implementation.SetProperty_PCBSheet(value?.Implementation);
        }
        
        /// <summary>
        /// Indexed by rule kind. Reading SortedRules[kind] comes here, and assigning a
        /// ListContainer goes through the setter below, where a null list crosses as null.
        /// </summary>
        protected ListContainer GetProperty_SortedRules(RT_PCB.TRuleKind aRuleKind) {
            return BaseWrapper.GetManagedWrapper<ListContainer>(Implementation.GetProperty_SortedRules(aRuleKind));
        }
        
        protected void SetProperty_SortedRules(RT_PCB.TRuleKind aRuleKind,ListContainer aRuleList) {
            Implementation.SetProperty_SortedRules(aRuleKind,aRuleList?.Implementation);
        }
        
        /// <summary>
        /// The routed, dragged, placed and merged flags are independent. Each has its own getter
        /// and setter, and setting one does not touch the others here.
        /// </summary>
        protected bool GetProperty_BoardIsBeingRouted() {
            return Implementation.GetProperty_BoardIsBeingRouted();
        }
        
        protected void SetProperty_BoardIsBeingRouted(bool value) {
            Implementation.SetProperty_BoardIsBeingRouted(value);
        }
        
        protected bool GetProperty_BoardPrimitiveIsBeingDragged() {
            return Implementation.GetProperty_BoardPrimitiveIsBeingDragged();
        }
        
        protected void SetProperty_BoardPrimitiveIsBeingDragged(bool value) {
            Implementation.SetProperty_BoardPrimitiveIsBeingDragged(value);
        }
        
        protected bool GetProperty_BoardIsBeingPlaced() {
            return Implementation.GetProperty_BoardIsBeingPlaced();
        }
        
        protected void SetProperty_BoardIsBeingPlaced(bool value) {
            Implementation.SetProperty_BoardIsBeingPlaced(value);
        }
        
        /// <summary>
        /// BoardVersion is a double that is read and written as it is.
        /// </summary>
        protected double GetProperty_BoardVersion() {
            return Implementation.GetProperty_BoardVersion();
        }
        
        protected void SetProperty_BoardVersion(double value) {
            Implementation.SetProperty_BoardVersion(value);
        }
        
        protected bool GetProperty_BoardIsBeingMerged() {
            return Implementation.GetProperty_BoardIsBeingMerged();
        }
        
        protected void SetProperty_BoardIsBeingMerged(bool value) {
            Implementation.SetProperty_BoardIsBeingMerged(value);
        }
        
        /// <summary>
        /// RouteToolPathLayer has a plain getter and setter. SetupRouteToolPathLayer and
        /// UpdateRouteToolPathName further down are separate calls.
        /// </summary>
        protected RT_PCB.TV7_LayerWrapper GetProperty_RouteToolPathLayer() {
            return Implementation.GetProperty_RouteToolPathLayer();
        }
        
        protected void SetProperty_RouteToolPathLayer(RT_PCB.TV7_LayerWrapper value) {
            Implementation.SetProperty_RouteToolPathLayer(value);
        }
        
        protected int GetProperty_PaintAreaThreshold() {
            return Implementation.GetProperty_PaintAreaThreshold();
        }
        
        protected void SetProperty_PaintAreaThreshold(int value) {
            Implementation.SetProperty_PaintAreaThreshold(value);
        }
        
        /// <summary>
        /// The anchor primitive and HighlightedAnchorIndex are separate values; setting one here
        /// does not change the other.
        /// </summary>
        protected Primitive GetProperty_AnchorDisplayedPrimitive() {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetProperty_AnchorDisplayedPrimitive());
        }
        
        protected void SetProperty_AnchorDisplayedPrimitive(Primitive value) {
            Implementation.SetProperty_AnchorDisplayedPrimitive(value?.Implementation);
        }
        
        protected int GetProperty_HighlightedAnchorIndex() {
            return Implementation.GetProperty_HighlightedAnchorIndex();
        }
        
        protected void SetProperty_HighlightedAnchorIndex(int value) {
            Implementation.SetProperty_HighlightedAnchorIndex(value);
        }
        
        protected string GetProperty_ChannelDesignatorFormat() {
            return Implementation.GetProperty_ChannelDesignatorFormat();
        }
        
        protected void SetProperty_ChannelDesignatorFormat(string value) {
            Implementation.SetProperty_ChannelDesignatorFormat(value);
        }
        
        protected string GetProperty_LastRunVisibilityQuery() {
            return Implementation.GetProperty_LastRunVisibilityQuery();
        }
        
        protected void SetProperty_LastRunVisibilityQuery(string value) {
            Implementation.SetProperty_LastRunVisibilityQuery(value);
        }
        
        /// <summary>
        /// PlaneManager, LayerSetsManager, CurrentVariant and CompLib below follow the same shape:
        /// a getter that wraps and a setter that unwraps.
        /// </summary>
        protected PlaneManager GetProperty_PlaneManager() {
            return BaseWrapper.GetManagedWrapper<PlaneManager>(Implementation.GetProperty_PlaneManager());
        }
        
        protected void SetProperty_PlaneManager(PlaneManager value) {
            Implementation.SetProperty_PlaneManager(value?.Implementation);
        }
        
        protected RT_PCB.TDesignatorDisplayMode GetProperty_DesignatorDisplayMode() {
            return Implementation.GetProperty_DesignatorDisplayMode();
        }
        
        protected void SetProperty_DesignatorDisplayMode(RT_PCB.TDesignatorDisplayMode value) {
            Implementation.SetProperty_DesignatorDisplayMode(value);
        }
        
        protected BoardLayerSetManager GetProperty_LayerSetsManager() {
            return BaseWrapper.GetManagedWrapper<BoardLayerSetManager>(Implementation.GetProperty_LayerSetsManager());
        }
        
        protected void SetProperty_LayerSetsManager(BoardLayerSetManager value) {
            Implementation.SetProperty_LayerSetsManager(value?.Implementation);
        }
        
        protected bool GetProperty_SendOnDestroy() {
            return Implementation.GetProperty_SendOnDestroy();
        }
        
        protected void SetProperty_SendOnDestroy(bool value) {
            Implementation.SetProperty_SendOnDestroy(value);
        }
        
        protected VariantData GetProperty_CurrentVariant() {
            return BaseWrapper.GetManagedWrapper<VariantData>(Implementation.GetProperty_CurrentVariant());
        }
        
        protected void SetProperty_CurrentVariant(VariantData value) {
            Implementation.SetProperty_CurrentVariant(value?.Implementation);
        }
        
        /// <summary>
        /// CompLib is typed as the base BaseWrapper, so callers get no narrower type. The setter
        /// still unwraps with ?.Implementation.
        /// </summary>
        protected BaseWrapper GetProperty_CompLib() {
            return BaseWrapper.GetManagedWrapper<BaseWrapper>(Implementation.GetProperty_CompLib());
        }
        
        protected void SetProperty_CompLib(BaseWrapper value) {
            Implementation.SetProperty_CompLib(value?.Implementation);
        }
        
        /// <summary>
        /// The via stack info is a raw RT_PCB interface in both directions, with no wrapping.
        /// </summary>
        protected RT_PCB.IPCB_RoutingViaStackInfo GetProperty_LastSelectedCurrentStack() {
            return Implementation.GetProperty_LastSelectedCurrentStack();
        }
        
        protected void SetProperty_LastSelectedCurrentStack(RT_PCB.IPCB_RoutingViaStackInfo value) {
            Implementation.SetProperty_LastSelectedCurrentStack(value);
        }
        
        protected bool GetProperty_ClearanceByLayerIsPresent() {
            return Implementation.GetProperty_ClearanceByLayerIsPresent();
        }
        
        protected void SetProperty_ClearanceByLayerIsPresent(bool value) {
            Implementation.SetProperty_ClearanceByLayerIsPresent(value);
        }
        
        /// <summary>
        /// The load flags cross as BoardObjDefs.TBoardLoadFlags, unchanged.
        /// </summary>
        protected BoardObjDefs.TBoardLoadFlags GetProperty_BoardLoadFlags() {
            return Implementation.GetProperty_BoardLoadFlags();
        }
        
        protected void SetProperty_BoardLoadFlags(BoardObjDefs.TBoardLoadFlags value) {
            Implementation.SetProperty_BoardLoadFlags(value);
        }
        
        /// <summary>
        /// RuleSetManager is a read-only nint.
        /// </summary>
        protected nint GetProperty_RuleSetManager() {
            return Implementation.GetProperty_RuleSetManager();
        }
        
        protected bool GetProperty_IsInForceCheckDRC() {
            return Implementation.GetProperty_IsInForceCheckDRC();
        }
        
        protected void SetProperty_IsInForceCheckDRC(bool value) {
            Implementation.SetProperty_IsInForceCheckDRC(value);
        }
        
        /// <summary>
        /// Special-string collection has start and stop calls. The wrapper keeps no state of its
        /// own, so any pairing is kept by the implementation, and if a caller throws between the
        /// two, the stop call is the caller's to make.
        /// </summary>
        public void StartCollectUsedSpecialStrings() {
            Implementation.StartCollectUsedSpecialStrings();
        }
        
        public void StopCollectUsedSpecialStrings() {
            Implementation.StopCollectUsedSpecialStrings();
        }
        
        /// <summary>
        /// AddUsedSpecialStrings adds one name and IsUsedSpecialString checks one. Both pass the
        /// string unchanged, null included.
        /// </summary>
        public void AddUsedSpecialStrings(string aName) {
            Implementation.AddUsedSpecialStrings(aName);
        }
        
        public bool IsUsedSpecialString(string aName) {
            return Implementation.IsUsedSpecialString(aName);
        }
        
        /// <summary>
        /// Takes an RT_PCB.IPCB_Primitive directly rather than a Primitive wrapper, so nothing is
        /// unwrapped on the way.
        /// </summary>
        public void AddObjectToHighlightObjectList(RT_PCB.IPCB_Primitive iPrimitive) {
            Implementation.AddObjectToHighlightObjectList(iPrimitive);
        }
        
        public void SetState_Navigate_HighlightObjectList(RT_Workspace.THighlightMethodSet highlightMethods,bool clearExisting) {
            Implementation.SetState_Navigate_HighlightObjectList(highlightMethods,clearExisting);
        }
        
        /// <summary>
        /// The Ex form adds three flags to the two that SetState_Navigate_HighlightObjectList
        /// takes. All five cross unchanged.
        /// </summary>
        public void SetState_Navigate_HighlightObjectListEx(RT_Workspace.THighlightMethodSet highlightMethods,bool clearExisting,bool highBoardOutline,bool clearExistingHighlights,bool fullUpdate) {
            Implementation.SetState_Navigate_HighlightObjectListEx(highlightMethods,clearExisting,highBoardOutline,clearExistingHighlights,fullUpdate);
        }
        
        /// <summary>
        /// A public getter that the UndoRedo property pairs with the protected
        /// SetProperty_UndoRedo.
        /// </summary>
        public nint GetState_UndoRedo() {
            return Implementation.GetState_UndoRedo();
        }
        
        /// <summary>
        /// A separate call from assigning UndoRedo; it takes no argument.
        /// </summary>
        public void DestroyUndoRedo() {
            Implementation.DestroyUndoRedo();
        }
        
        /// <summary>
        /// Returns an object, so callers get an untyped value back. The flag passed in crosses
        /// unchanged.
        /// </summary>
        public object TempUseSubstackRules(bool aValue) {
            return Implementation.TempUseSubstackRules(aValue);
        }
        /// <summary>
        /// Private, so it can be reached only from inside Board; the BoardOutline property is the
        /// public way in. UpdateBoardOutline and RebuildBoardOutline are separate calls.
        /// </summary>
        private BoardOutline GetProperty_BoardOutline() {
            return BaseWrapper.GetManagedWrapper<BoardOutline>(Implementation.GetProperty_BoardOutline());
        }
        
        private void SetProperty_BoardOutline(BoardOutline aValue) {
            Implementation.SetProperty_BoardOutline(aValue?.Implementation);
        }
        
        /// <summary>
        /// MasterLayerStack and LayerStack are two different native calls with different wrapper
        /// types. The point lookups above return the plain LayerStack type.
        /// </summary>
        private MasterLayerStack GetMasterLayerStack() {
            return BaseWrapper.GetManagedWrapper<MasterLayerStack>(Implementation.GetMasterLayerStack());
        }
        
        private BoardLayerStack GetLayerStack() {
            return BaseWrapper.GetManagedWrapper<BoardLayerStack>(Implementation.GetLayerStack());
        }
        
        /// <summary>
        /// The dot-grid and snap-grid accessors are private and back the properties of the same
        /// names. SnapGridSize, SnapGridSizeX and SnapGridSizeY are three separate values, and
        /// nothing here links them.
        /// </summary>
        private bool GetProperty_DrawDotGrid() {
            return Implementation.GetProperty_DrawDotGrid();
        }
        
        private bool GetProperty_DrawDotGridLarge() {
            return Implementation.GetProperty_DrawDotGridLarge();
        }
        
        private double GetProperty_SnapGridSize() {
            return Implementation.GetProperty_SnapGridSize();
        }
        
        private double GetProperty_SnapGridSizeX() {
            return Implementation.GetProperty_SnapGridSizeX();
        }
        
        private double GetProperty_SnapGridSizeY() {
            return Implementation.GetProperty_SnapGridSizeY();
        }
        
        private void SetProperty_DrawDotGrid(bool aValue) {
            Implementation.SetProperty_DrawDotGrid(aValue);
        }
        
        private void SetProperty_DrawDotGridLarge(bool aValue) {
            Implementation.SetProperty_DrawDotGridLarge(aValue);
        }
        
        private void SetProperty_SnapGridSize(double aValue) {
            Implementation.SetProperty_SnapGridSize(aValue);
        }
        
        private void SetProperty_SnapGridSizeX(double aValue) {
            Implementation.SetProperty_SnapGridSizeX(aValue);
        }
        
        private void SetProperty_SnapGridSizeY(double aValue) {
            Implementation.SetProperty_SnapGridSizeY(aValue);
        }
        
        /// <summary>
        /// Mechanical pairs and layer pairs are read-only wrappers. GetState_AllUsedDrillLayerPairs
        /// further down fills a LayerPairList that the caller supplies.
        /// </summary>
        private MechanicalLayerPairs GetProperty_MechanicalPairs() {
            return BaseWrapper.GetManagedWrapper<MechanicalLayerPairs>(Implementation.GetProperty_MechanicalPairs());
        }
        
        private LayerPairList GetState_LayerPairs() {
            return BaseWrapper.GetManagedWrapper<LayerPairList>(Implementation.GetState_LayerPairs());
        }
        
        /// <summary>
        /// A private reader used by ViewportsAreVisible. The public GetState_ViewportsAreVisible
        /// below is a different native call.
        /// </summary>
        private bool GetState_Internal_ViewportsAreVisible() {
            return Implementation.GetState_Internal_ViewportsAreVisible();
        }
        /// <summary>
        /// Four variants look up the stack for a primitive, and the OrNil forms are separate native
        /// calls. GetManagedWrapper is applied to whatever each call returns.
        /// </summary>
        public LayerStack LayerStackForPrimitive(Primitive aPrim)

        {
            return BaseWrapper.GetManagedWrapper<LayerStack>(Implementation.LayerStackForPrimitive(aPrim?.Implementation));
        }

        public LayerStack LayerStackForPrimitiveWithLayer(Primitive aPrim)

        {
            return BaseWrapper.GetManagedWrapper<LayerStack>(Implementation.LayerStackForPrimitiveWithLayer(aPrim?.Implementation));
        }

        public LayerStack LayerStackForPrimitiveWithLayerOrNil(Primitive aPrim)

        {
            return BaseWrapper.GetManagedWrapper<LayerStack>(Implementation.LayerStackForPrimitiveWithLayerOrNil(aPrim?.Implementation));
        }

        public LayerStack LayerStackForPrimitiveOrNil(Primitive aPrim)

        {
            return BaseWrapper.GetManagedWrapper<LayerStack>(Implementation.LayerStackForPrimitiveOrNil(aPrim?.Implementation));
        }

        /// <summary>
        /// Finds the region for one primitive; a null primitive crosses as null.
        /// </summary>
        public Primitive GetBoardRegionForPrimitive(Primitive p)

        {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetBoardRegionForPrimitive(p?.Implementation));
        }

        /// <summary>
        /// The region queries by rectangle, polygon and primitive each return a Container wrapper.
        /// The rectangle and polygon cross unchanged.
        /// </summary>
        public Container GetBoardRegionsInRect(RT_PCB.TCoordRectWrapper aRect)

        {
            return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetBoardRegionsInRect(aRect));
        }

        public Container GetBoardRegionsInGPCPoly(RT_PCB.IPCB_GeometricPolygon aGPCPoly)

        {
            return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetBoardRegionsInGPCPoly(aGPCPoly));
        }

        /// <summary>
        /// aExpansion defaults to 0, so GetBoardRegionsUnderPrimitive(prim) passes 0 to the
        /// implementation.
        /// </summary>
        public Container GetBoardRegionsUnderPrimitive(Primitive aPrim,int aExpansion = 0)

        {
            return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetBoardRegionsUnderPrimitive(aPrim?.Implementation,aExpansion));
        }

        public bool GetState_ViewportsAreVisible()

        {
            return Implementation.GetState_ViewportsAreVisible();
        }

        public bool IsRF20Used()
        {
            return Implementation.IsRF20Used();
        }

        /// <summary>
        /// StackStateID returns an int from its own call, separate from the uint StateId property.
        /// </summary>
        public int StackStateID()
        {
            return Implementation.StackStateID();
        }

        public RT_PCB.IPCB_LayerSet HighlightedLayerSet()
        {
            return Implementation.HighlightedLayerSet();
        }

        /// <summary>
        /// FileName, FileName_Display, FileName_Document and SubstrateFileName are separate calls.
        /// SetFileName and SetSubstrateFileName further down are the setters with matching names.
        /// </summary>
        public string FileName()
        {
            return Implementation.FileName();
        }

        public string FileName_Display()
        {
            return Implementation.FileName_Display();
        }

        public string FileName_Document()
        {
            return Implementation.FileName_Document();
        }

        public string SubstrateFileName()
        {
            return Implementation.SubstrateFileName();
        }

        /// <summary>
        /// The registration methods come in register and cancel pairs. Each passes
        /// p?.Implementation, so a null primitive crosses as null.
        /// </summary>
        public void RegisterWithCurrentLibComponent(Primitive p)
        {
            Implementation.RegisterWithCurrentLibComponent(p?.Implementation);
        }

        public void CancelRegistrationWithCurrentLibComponent(Primitive p)
        {
            Implementation.CancelRegistrationWithCurrentLibComponent(p?.Implementation);
        }

        public void RegisterWithPrimaryWarehouse(Primitive p)
        {
            Implementation.RegisterWithPrimaryWarehouse(p?.Implementation);
        }

        public void CancelPrimaryWarehouseRegistration(Primitive p)
        {
            Implementation.CancelPrimaryWarehouseRegistration(p?.Implementation);
        }

        /// <summary>
        /// The _Lite form is a separate native call from CancelPrimaryWarehouseRegistration and
        /// takes the same argument.
        /// </summary>
        public void CancelPrimaryWarehouseRegistration_Lite(Primitive p)
        {
            Implementation.CancelPrimaryWarehouseRegistration_Lite(p?.Implementation);
        }

        public void SetState_LayersUsedArray()
        {
            Implementation.SetState_LayersUsedArray();
        }

        /// <summary>
        /// Results arrive in hitList, not through a return value: the caller supplies the
        /// Container, and its implementation is handed over. layerSet comes before objSet here, the
        /// reverse of GetState_StrictHitTestBoard.
        /// </summary>
        public void GetState_StrictlyHitObjects(int hitX,int hitY,RT_PCB.IPCB_LayerSet layerSet,RT_PCB.TObjectSet objSet,Container hitList)
        {
            Implementation.GetState_StrictlyHitObjects(hitX,hitY,layerSet,objSet,hitList?.Implementation);
        }

        /// <summary>
        /// Takes a hit list like the one above and returns the single Primitive wrapper the
        /// implementation picks.
        /// </summary>
        public Primitive ResolveStrictHitTestAmbiguity(Container hitList)
        {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.ResolveStrictHitTestAmbiguity(hitList?.Implementation));
        }

        /// <summary>
        /// Here objSet comes before layerSet, and the editing action crosses unchanged.
        /// </summary>
        public Primitive GetState_StrictHitTestBoard(int hitX,int hitY,RT_PCB.TObjectSet objSet,RT_PCB.IPCB_LayerSet layerSet,RT_PCB.TEditingAction action)

        {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetState_StrictHitTestBoard(hitX,hitY,objSet,layerSet,action));
        }

        /// <summary>
        /// The four bounds are passed by ref straight through, so the implementation can write the
        /// caller's variables in place. The bool result is the implementation's answer. This
        /// overload takes a partition set.
        /// </summary>
        public bool Getstate_BoundingRectangleBoard(ref int lowX,ref int lowY,ref int highX,ref int highY,RT_PCB.TObjectSet objSet,RT_PCB.TLayerPartitionSet layerSet,bool onlySelected)

        {
            return Implementation.Getstate_BoundingRectangleBoard(ref lowX, ref lowY, ref highX, ref highY,objSet,layerSet,onlySelected);
        }

        /// <summary>
        /// The same as the overload above but with an IPCB_LayerSet; the static type of the
        /// layerSet argument picks between them.
        /// </summary>
        public bool Getstate_BoundingRectangleBoard(ref int lowX,ref int lowY,ref int highX,ref int highY,RT_PCB.TObjectSet objSet,RT_PCB.IPCB_LayerSet layerSet,bool onlySelected)

        {
            return Implementation.Getstate_BoundingRectangleBoard(ref lowX, ref lowY, ref highX, ref highY,objSet,layerSet,onlySelected);
        }

        /// <summary>
        /// Replaces onlySelected with a callback, which ProcPrimitiveWrapper.Create wraps before it
        /// crosses.
        /// </summary>
        public bool Getstate_BoundingRectangleBoard(ref int lowX,ref int lowY,ref int highX,ref int highY,RT_PCB.TObjectSet objSet,RT_PCB.IPCB_LayerSet layerSet,Action<Primitive> iterationProc)
        {
            return Implementation.Getstate_BoundingRectangleBoard(ref lowX, ref lowY, ref highX, ref highY,objSet,layerSet,ProcPrimitiveWrapper.Create(iterationProc));
        }

        /// <summary>
        /// The enabled bounding rectangle uses the same ref pattern, with no selection flag.
        /// </summary>
        public bool Getstate_EnabledBoundingRectangle(ref int lowX,ref int lowY,ref int highX,ref int highY,RT_PCB.TObjectSet objSet,RT_PCB.IPCB_LayerSet layerSet)

        {
            return Implementation.Getstate_EnabledBoundingRectangle(ref lowX, ref lowY, ref highX, ref highY,objSet,layerSet);
        }

        /// <summary>
        /// The outline rectangle uses the same ref pattern with no filter arguments.
        /// </summary>
        public bool GetBoardOutlineRectangle(ref int lowX,ref int lowY,ref int highX,ref int highY)
        {
            return Implementation.GetBoardOutlineRectangle(ref lowX, ref lowY, ref highX, ref highY);
        }

        /// <summary>
        /// Only this partition-set overload is virtual, so a subclass can override counting for
        /// that form, while the IPCB_LayerSet overload below always forwards.
        /// </summary>
        public virtual int GetPrimitiveCount(RT_PCB.TObjectSet aObjSet,RT_PCB.TLayerPartitionSet layerSet,RT_PCB.TIterationMethod aMethod)

        {
            return Implementation.GetPrimitiveCount(aObjSet,layerSet,aMethod);
        }

        public int GetPrimitiveCount(RT_PCB.TObjectSet aObjSet,RT_PCB.IPCB_LayerSet layerSet,RT_PCB.TIterationMethod aMethod)

        {
            return Implementation.GetPrimitiveCount(aObjSet,layerSet,aMethod);
        }

        public void ResetIndices()
        {
            Implementation.ResetIndices();
        }

        /// <summary>
        /// Repositioning comes in spatial-tree and flat-structure forms. Each has a one-primitive
        /// overload and a from-layer, to-layer overload; the layers cross unchanged and the
        /// primitive is unwrapped.
        /// </summary>
        public void RepositionPrimitiveInSpatialTree(Primitive p)
        {
            Implementation.RepositionPrimitiveInSpatialTree(p?.Implementation);
        }

        public void RepositionPrimitiveInSpatialTree(RT_PCB.TV7_LayerWrapper aFromLayer,RT_PCB.TV7_LayerWrapper aToLayer,Primitive aPrimitive)

        {
            Implementation.RepositionPrimitiveInSpatialTree(aFromLayer,aToLayer,aPrimitive?.Implementation);
        }

        public void RepositionGroupObjectsInSpatialWarehouse()
        {
            Implementation.RepositionGroupObjectsInSpatialWarehouse();
        }

        public void RepositionPrimitiveInFlatDataStructure(Primitive p)
        {
            Implementation.RepositionPrimitiveInFlatDataStructure(p?.Implementation);
        }

        public void RepositionPrimitiveInFlatDataStructure(RT_PCB.TV7_LayerWrapper aFromLayer,RT_PCB.TV7_LayerWrapper aToLayer,Primitive p)

        {
            Implementation.RepositionPrimitiveInFlatDataStructure(aFromLayer,aToLayer,p?.Implementation);
        }

        /// <summary>
        /// Takes only the two layers and no primitive.
        /// </summary>
        public void RepositionPrimitivesFromLayerToLayer(RT_PCB.TV7_LayerWrapper aFromLayer,RT_PCB.TV7_LayerWrapper aToLayer)

        {
            Implementation.RepositionPrimitivesFromLayerToLayer(aFromLayer,aToLayer);
        }

        /// <summary>
        /// With the defaults, xProcessItems(proc, objs) passes a null layer set, eProcessAll and
        /// false for multithreading. The delegate is wrapped by ProcPrimitiveWrapper.Create first.
        /// </summary>
        public void xProcessItems(Action<Primitive> p,RT_PCB.TObjectSet aObjSet,RT_PCB.IPCB_LayerSet layerSet = null,RT_PCB.TIterationMethod aMethod = RT_PCB.TIterationMethod.eProcessAll,bool useMultiThreading = false)

        {
            Implementation.xProcessItems(ProcPrimitiveWrapper.Create(p),aObjSet,layerSet,aMethod,useMultiThreading);
        }

        /// <summary>
        /// The partition-set overload has no multithreading parameter, and aMethod still defaults
        /// to eProcessAll.
        /// </summary>
        public void xProcessItems(Action<Primitive> p,RT_PCB.TObjectSet aObjSet,RT_PCB.TLayerPartitionSet layerSet,RT_PCB.TIterationMethod aMethod = RT_PCB.TIterationMethod.eProcessAll)

        {
Implementation.xProcessItems(ProcPrimitiveWrapper.Create(p),aObjSet,layerSet,aMethod);

        }

        /// <summary>
        /// ProcessPrimitives has no defaults. Passing a layer set or a partition set picks the
        /// overload.
        /// </summary>
        public void ProcessPrimitives(Action<Primitive> p,RT_PCB.TObjectSet aObjSet,RT_PCB.IPCB_LayerSet layerSet,RT_PCB.TIterationMethod aMethod)

        {
Implementation.ProcessPrimitives(ProcPrimitiveWrapper.Create(p),aObjSet,layerSet,aMethod);

        }

        public void ProcessPrimitives(Action<Primitive> p,RT_PCB.TObjectSet aObjSet,RT_PCB.TLayerPartitionSet layerSet,RT_PCB.TIterationMethod aMethod)

        {
Implementation.ProcessPrimitives(ProcPrimitiveWrapper.Create(p),aObjSet,layerSet,aMethod);

        }

        /// <summary>
        /// Filters by violation class name, which crosses as a string unchanged.
        /// </summary>
        public void ProcessViolations(Action<Primitive> p,string aViolationClassName)

        {
Implementation.ProcessViolations(ProcPrimitiveWrapper.Create(p),aViolationClassName);

        }

        /// <summary>
        /// From here on, the ProcessAll methods share one shape: the Action&lt;Primitive&gt; is
        /// wrapped by ProcPrimitiveWrapper.Create and handed to the matching native call, with no
        /// filter arguments.
        /// </summary>
        public void ProcessAllRules(Action<Primitive> proc)

        {
Implementation.ProcessAllRules(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllNets(Action<Primitive> proc)

        {
Implementation.ProcessAllNets(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllConnections(Action<Primitive> proc)

        {
Implementation.ProcessAllConnections(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllCoordinates(Action<Primitive> proc)

        {
Implementation.ProcessAllCoordinates(ProcPrimitiveWrapper.Create(proc));

        }

        /// <summary>
        /// The one ProcessAll method with a threading flag, which defaults to false.
        /// </summary>
        public void ProcessAllComponents(Action<Primitive> proc,bool useMultiThreading = false)

        {
Implementation.ProcessAllComponents(ProcPrimitiveWrapper.Create(proc),useMultiThreading);

        }

        public void ProcessAllEmbeddedBoards(Action<Primitive> proc)

        {
Implementation.ProcessAllEmbeddedBoards(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllRegions(Action<Primitive> proc)

        {
Implementation.ProcessAllRegions(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllPolygons(Action<Primitive> proc)

        {
Implementation.ProcessAllPolygons(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllSplitPlanes(Action<Primitive> proc)

        {
Implementation.ProcessAllSplitPlanes(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllTracks(Action<Primitive> proc)

        {
Implementation.ProcessAllTracks(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllFills(Action<Primitive> proc)

        {
Implementation.ProcessAllFills(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllArcs(Action<Primitive> proc)

        {
Implementation.ProcessAllArcs(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllVias(Action<Primitive> proc)

        {
Implementation.ProcessAllVias(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllTexts(Action<Primitive> proc)

        {
Implementation.ProcessAllTexts(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllPads(Action<Primitive> proc)

        {
Implementation.ProcessAllPads(ProcPrimitiveWrapper.Create(proc));

        }

        /// <summary>
        /// ProcessFreePads, ProcessDiePads and ProcessWirebonds follow the same callback shape
        /// without the All prefix.
        /// </summary>
        public void ProcessFreePads(Action<Primitive> proc)

        {
Implementation.ProcessFreePads(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessAllViolations(Action<Primitive> proc)

        {
Implementation.ProcessAllViolations(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessDiePads(Action<Primitive> proc)

        {
Implementation.ProcessDiePads(ProcPrimitiveWrapper.Create(proc));

        }

        public void ProcessWirebonds(Action<Primitive> proc)

        {
Implementation.ProcessWirebonds(ProcPrimitiveWrapper.Create(proc));

        }

        /// <summary>
        /// The document-changed flag has set, clear and read methods, each going to a separate
        /// native call rather than to one property.
        /// </summary>
        public void SetState_DocumentHasChanged()

        {
            Implementation.SetState_DocumentHasChanged();
        }

        public void SetState_DocumentHasNotChanged()

        {
            Implementation.SetState_DocumentHasNotChanged();
        }

        public bool GetState_DocumentHasChanged()

        {
            return Implementation.GetState_DocumentHasChanged();
        }

        /// <summary>
        /// Virtual, so a subclass can change rotation. The base version passes the angle unchanged
        /// to SetState_RotateBy_IBoardImplementation.
        /// </summary>
        public virtual void SetState_RotateBy(double rotationAngle)

        {
            Implementation.SetState_RotateBy_IBoardImplementation(rotationAngle);
        }

        public void CancelAllPrimitiveRegistrations()

        {
            Implementation.CancelAllPrimitiveRegistrations();
        }

        /// <summary>
        /// With the defaults, the call passes true for progress and a null filter. aFilterFunc is
        /// typed object, so no delegate type is checked here.
        /// </summary>
        public void RemoveAndDisposeAllExistingViolationsOnBoard(bool aShowProgress = true,object aFilterFunc = null)

        {
            Implementation.RemoveAndDisposeAllExistingViolationsOnBoard(aShowProgress,aFilterFunc);
        }

        /// <summary>
        /// From here on, the option getters each return a raw nint with no wrapper.
        /// </summary>
        public nint GetState_OutputOptions()

        {
            return Implementation.GetState_OutputOptions();
        }

        public nint GetState_PrinterOptions()

        {
            return Implementation.GetState_PrinterOptions();
        }

        public nint GetState_GerberOptions()

        {
            return Implementation.GetState_GerberOptions();
        }

        public nint GetState_AdvancedPlacerOptions()

        {
            return Implementation.GetState_AdvancedPlacerOptions();
        }

        public nint GetState_DesignRuleCheckerOptions()

        {
            return Implementation.GetState_DesignRuleCheckerOptions();
        }

        public nint GetState_SpecctraRouterOptions()

        {
            return Implementation.GetState_SpecctraRouterOptions();
        }

        public nint GetState_EngineeringChangeOrderOptions()

        {
            return Implementation.GetState_EngineeringChangeOrderOptions();
        }

        public nint GetState_PinSwapOptions()

        {
            return Implementation.GetState_PinSwapOptions();
        }

        public nint GetState_TestpointOptions()

        {
            return Implementation.GetState_TestpointOptions();
        }

        /// <summary>
        /// The largest clearance is an int from the implementation, with no unit conversion here.
        /// </summary>
        public int GetState_LargestClearance()

        {
            return Implementation.GetState_LargestClearance();
        }

        /// <summary>
        /// Each CreateDefault method makes one native call with no argument; of these, only
        /// CreateDefaultRules returns a result.
        /// </summary>
        public void CreateDefaultFromToClasses()

        {
            Implementation.CreateDefaultFromToClasses();
        }

        public void CreateDefaultNetClasses()

        {
            Implementation.CreateDefaultNetClasses();
        }

        public void CreateDefaultxNet()

        {
            Implementation.CreateDefaultxNet();
        }

        public void CreateDefaultxNetClasses()

        {
            Implementation.CreateDefaultxNetClasses();
        }

        public void CreateDefaultPinPairClasses()

        {
            Implementation.CreateDefaultPinPairClasses();
        }

        public void CreateDefaultDifferentialPairClasses()

        {
            Implementation.CreateDefaultDifferentialPairClasses();
        }

        public void CreateDefaultPadClasses()

        {
            Implementation.CreateDefaultPadClasses();
        }

        public void CreateDefaultComponentClasses()

        {
            Implementation.CreateDefaultComponentClasses();
        }

        public void CreateDefaultLayerClasses()

        {
            Implementation.CreateDefaultLayerClasses();
        }

        public void CreateDefaultPolygonClasses()

        {
            Implementation.CreateDefaultPolygonClasses();
        }

        public void ReCreateDefaultBoardRegion()

        {
            Implementation.ReCreateDefaultBoardRegion();
        }

        /// <summary>
        /// Returns the implementation's bool. The Fanout and DisconnectViasFromPlanes forms below
        /// return nothing.
        /// </summary>
        public bool CreateDefaultRules()

        {
            return Implementation.CreateDefaultRules();
        }

        public void CreateDefaultRules_Fanout()

        {
            Implementation.CreateDefaultRules_Fanout();
        }

        public void CreateDefaultRules_DisconnectViasFromPlanes()

        {
            Implementation.CreateDefaultRules_DisconnectViasFromPlanes();
        }

        public void CreateLayerSetsDefaults()

        {
            Implementation.CreateLayerSetsDefaults();
        }

        public void CreateDefaultViewConfiguration()

        {
            Implementation.CreateDefaultViewConfiguration();
        }

        public void CreateDefaultMechPairIfNotExist()

        {
            Implementation.CreateDefaultMechPairIfNotExist();
        }

        public void SyncMechCoverLayerViewData()

        {
            Implementation.SyncMechCoverLayerViewData();
        }

        public void SelectBendingLine(RT_PCB.IPCB_BendingLine aBendingLine)

        {
            Implementation.SelectBendingLine(aBendingLine);
        }

        /// <summary>
        /// The file name string crosses unchanged. FileName, FileName_Display and FileName_Document
        /// read through separate calls.
        /// </summary>
        public void SetFileName(string aFileName)

        {
            Implementation.SetFileName(aFileName);
        }

        public void SetSubstrateFileName(string aFileName)

        {
            Implementation.SetSubstrateFileName(aFileName);
        }

        public void RebuildFromTos()

        {
            Implementation.RebuildFromTos();
        }

        /// <summary>
        /// The pad caches have invalidate, validate and rebuild calls, each separate and taking no
        /// argument.
        /// </summary>
        public void InvalidatePadCaches()

        {
            Implementation.InvalidatePadCaches();
        }

        public void ValidatePadCaches()

        {
            Implementation.ValidatePadCaches();
        }

        public void RebuildPadCaches()

        {
            Implementation.RebuildPadCaches();
        }

        public void RebuildAfterLoad()

        {
            Implementation.RebuildAfterLoad();
        }

        public void UpdateComponentsCavities()

        {
            Implementation.UpdateComponentsCavities();
        }

        public void InvalidateViaHeights()

        {
            Implementation.InvalidateViaHeights();
        }

        public void RecalculateNetLength()

        {
            Implementation.RecalculateNetLength();
        }

        public void RebuildConnectivityGraph()

        {
            Implementation.RebuildConnectivityGraph();
        }

        public void RebuildViasAndPads()

        {
            Implementation.RebuildViasAndPads();
        }

        /// <summary>
        /// aNeedsRebuild defaults to false.
        /// </summary>
        public void RebuildBackDrill(bool aNeedsRebuild = false)

        {
            Implementation.RebuildBackDrill(aNeedsRebuild);
        }

        public void UpdateBoardOutline()

        {
            Implementation.UpdateBoardOutline();
        }

        public void UpdatePEData()

        {
            Implementation.UpdatePEData();
        }

        public void UpdateRouteToolPathName()

        {
            Implementation.UpdateRouteToolPathName();
        }

        /// <summary>
        /// aLayerStackChanges defaults to false.
        /// </summary>
        public void UpdateDataAfterLayersChanged(bool aLayerStackChanges = false)

        {
            Implementation.UpdateDataAfterLayersChanged(aLayerStackChanges);
        }

        /// <summary>
        /// aReport defaults to false, and the bool result is the implementation's.
        /// </summary>
        public bool UpdateAllInvalidPrimitives(bool aReport = false)

        {
            return Implementation.UpdateAllInvalidPrimitives(aReport);
        }

        public void GraphicallyInvalidateEmbeddedBoards()

        {
            Implementation.GraphicallyInvalidateEmbeddedBoards();
        }

        /// <summary>
        /// The render calls take a device context as nint and an optional view configuration that
        /// defaults to null. The PNG forms return a bool and take an int DPI.
        /// </summary>
        public void RenderTopSideToDC(nint dC,rt_basic.TRect destRect,GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 viewConfig = null)

        {
            Implementation.RenderTopSideToDC(dC,destRect,viewConfig);
        }

        public void RenderBottomSideToDC(nint dC,rt_basic.TRect destRect,GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 viewConfig = null)

        {
            Implementation.RenderBottomSideToDC(dC,destRect,viewConfig);
        }

        public bool RenderTopSideToPNG(string outputFileName,int dPI,GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 viewConfig = null)

        {
            return Implementation.RenderTopSideToPNG(outputFileName,dPI,viewConfig);
        }

        public bool RenderBottomSideToPNG(string outputFileName,int dPI,GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 viewConfig = null)

        {
            return Implementation.RenderBottomSideToPNG(outputFileName,dPI,viewConfig);
        }

        public DrillTable GetFirstDrillTable()

        {
            return BaseWrapper.GetManagedWrapper<DrillTable>(Implementation.GetFirstDrillTable());
        }

        public bool ContainsDrillTable()
        {
            return Implementation.ContainsDrillTable();
        }

        /// <summary>
        /// Returns a wrapped Container of regions; the BoardRegions property returns the manager
        /// instead.
        /// </summary>
        public Container GetBoardRegions()
        {
            return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetBoardRegions());
        }

        public void RebuildBoardOutline(RT_PCB.TV7_LayerWrapper aDefiningLayer)

        {
            Implementation.RebuildBoardOutline(aDefiningLayer);
        }

        /// <summary>
        /// Both arguments cross unchanged, and the designator string comes back as it is.
        /// </summary>
        public string GenerateNextDesignator(string compName,bool singleComponent)

        {
            return Implementation.GenerateNextDesignator(compName,singleComponent);
        }

        public bool DesignatorExistOnBoard(string aDesignator)

        {
            return Implementation.DesignatorExistOnBoard(aDesignator);
        }

        /// <summary>
        /// aSkipSelf defaults to true.
        /// </summary>
        public void CheckMakeObjectUniqueName(Primitive aPrimitive,bool aSkipSelf = true)

        {
            Implementation.CheckMakeObjectUniqueName(aPrimitive?.Implementation,aSkipSelf);
        }

        /// <summary>
        /// The Getstate_ lookups by name or ID each return one wrapper of the matching type.
        /// GetManagedWrapper is applied to whatever comes back, and the string is not checked here.
        /// </summary>
        public Comp Getstate_ComponentByName(string s)

        {
            return BaseWrapper.GetManagedWrapper<Comp>(Implementation.Getstate_ComponentByName(s));
        }

        public Pad Getstate_FreePadByName(string s)

        {
            return BaseWrapper.GetManagedWrapper<Pad>(Implementation.Getstate_FreePadByName(s));
        }

        public Comp Getstate_ComponentByUniqueId(string aUniqueId)

        {
            return BaseWrapper.GetManagedWrapper<Comp>(Implementation.Getstate_ComponentByUniqueId(aUniqueId));
        }

        public Net Getstate_NetByName(string s)

        {
            return BaseWrapper.GetManagedWrapper<Net>(Implementation.Getstate_NetByName(s));
        }

        public DifferentialPair Getstate_DifferentialPairByName(string s)

        {
            return BaseWrapper.GetManagedWrapper<DifferentialPair>(Implementation.Getstate_DifferentialPairByName(s));
        }

        public Text Getstate_TextObject(string s)

        {
            return BaseWrapper.GetManagedWrapper<Text>(Implementation.Getstate_TextObject(s));
        }

        /// <summary>
        /// A class lookup needs both the name and the member kind.
        /// </summary>
        public ObjectClassBase Getstate_ClassByName(string s,RT_PCB.TClassMemberKind kind)

        {
            return BaseWrapper.GetManagedWrapper<ObjectClassBase>(Implementation.Getstate_ClassByName(s,kind));
        }

        public FromTo Getstate_FromToByIdentifier(string s)

        {
            return BaseWrapper.GetManagedWrapper<FromTo>(Implementation.Getstate_FromToByIdentifier(s));
        }

        /// <summary>
        /// The native call takes the rule set by ref, so it is first copied into a local. The
        /// caller's Container is handed over through its implementation, and the three trailing
        /// flags default to false.
        /// </summary>
        public void CollectAssociatedViolations(Primitive aPrimitive,RT_PCB.TRuleSet aRuleSet,Container associatedViolations,bool aOnlineViolations = false,bool aAVoidRecursion = false,bool aOnlyCreepageViolations = false)

        {
RT_PCB.TRuleSet aRuleSetValue = (RT_PCB.TRuleSet)aRuleSet;
Implementation.CollectAssociatedViolations(aPrimitive?.Implementation,ref aRuleSetValue,associatedViolations?.Implementation,aOnlineViolations,aAVoidRecursion,aOnlyCreepageViolations);
aRuleSet = (RT_PCB.TRuleSet)aRuleSetValue;

        }

        /// <summary>
        /// One overload takes a container of violations. The other takes a primitive and a rule set
        /// and stages the set in a local for the by-ref native call.
        /// </summary>
        public void RemoveAssociatedViolations(Container associatedViolations)

        {
Implementation.RemoveAssociatedViolations(associatedViolations?.Implementation);

        }

        public void RemoveAssociatedViolations(Primitive aPrimitive,RT_PCB.TRuleSet aRuleSet,bool aOnlineViolations = false)

        {
RT_PCB.TRuleSet aRuleSetValue = (RT_PCB.TRuleSet)aRuleSet;
Implementation.RemoveAssociatedViolations(aPrimitive?.Implementation,ref aRuleSetValue,aOnlineViolations);
aRuleSet = (RT_PCB.TRuleSet)aRuleSetValue;

        }

        /// <summary>
        /// Public state accessors for the unit. The DisplayUnit property goes to
        /// GetProperty_DisplayUnit and SetProperty_DisplayUnit instead.
        /// </summary>
        public void SetState_DisplayUnit(RT_PCB.TUnit n)

        {
            Implementation.SetState_DisplayUnit(n);
        }

        public RT_PCB.TUnit GetState_DisplayUnit()

        {
            return Implementation.GetState_DisplayUnit();
        }

        public void SetState_SnapGridUnit(RT_PCB.TUnit n)

        {
            Implementation.SetState_SnapGridUnit(n);
        }

        /// <summary>
        /// GetState_AnyNet returns the implementation's bool and takes no filter.
        /// </summary>
        public bool GetState_AnyNet()

        {
            return Implementation.GetState_AnyNet();
        }

        /// <summary>
        /// Fills the caller's LayerPairList through its implementation instead of returning a new
        /// list.
        /// </summary>
        public void GetState_AllUsedDrillLayerPairs(LayerPairList aLayerPairsList)

        {
            Implementation.GetState_AllUsedDrillLayerPairs(aLayerPairsList?.Implementation);
        }

        /// <summary>
        /// Bulk rule creation has begin and end calls. Nothing here enforces the pairing or counts
        /// nesting.
        /// </summary>
        public void BeginBulkRulesCreation()

        {
            Implementation.BeginBulkRulesCreation();
        }

        public void EndBulkRulesCreation()

        {
            Implementation.EndBulkRulesCreation();
        }

        public Rule GetState_RuleByRuleName(string aName)

        {
            return BaseWrapper.GetManagedWrapper<Rule>(Implementation.GetState_RuleByRuleName(aName));
        }

        /// <summary>
        /// The uniqueness checks take both the object and the candidate name, so the object being
        /// renamed is passed in with its new name.
        /// </summary>
        public bool RuleNameUnique(Rule aRule,string aName)

        {
            return Implementation.RuleNameUnique(aRule?.Implementation,aName);
        }

        /// <summary>
        /// Takes the old name and the new name as given.
        /// </summary>
        public void UpdateRuleName(Rule aRule,string oldName,string newName)

        {
            Implementation.UpdateRuleName(aRule?.Implementation,oldName,newName);
        }

        public bool NetNameIsUnique(Net aNet,string aName)

        {
            return Implementation.NetNameIsUnique(aNet?.Implementation,aName);
        }

        public bool DifferentialPairNameIsUnique(DifferentialPair aDifferentialPair,string aName)

        {
            return Implementation.DifferentialPairNameIsUnique(aDifferentialPair?.Implementation,aName);
        }

        public bool ClassNameIsUnique(ObjectClassBase aObjectClass,string aName)

        {
            return Implementation.ClassNameIsUnique(aObjectClass?.Implementation,aName);
        }

        public void AssignUniqueNameToRule(Rule rule)

        {
            Implementation.AssignUniqueNameToRule(rule?.Implementation);
        }

        public bool LoadFormatIsCurrent()

        {
            return Implementation.LoadFormatIsCurrent();
        }

        /// <summary>
        /// The rule set is copied into a local because the native call takes it by ref.
        /// </summary>
        public void SortNewlyLoadedRules(RT_PCB.TRuleSet aRuleSet)

        {
RT_PCB.TRuleSet aRuleSetValue = (RT_PCB.TRuleSet)aRuleSet;
Implementation.SortNewlyLoadedRules(ref aRuleSetValue);
aRuleSet = (RT_PCB.TRuleSet)aRuleSetValue;

        }

        /// <summary>
        /// InvalidatePlane works on one layer, and ValidateInvalidPlanes takes no layer.
        /// </summary>
        public void InvalidatePlane(RT_PCB.TV7_LayerWrapper l)

        {
            Implementation.InvalidatePlane(l);
        }

        public void ValidateInvalidPlanes()

        {
            Implementation.ValidateInvalidPlanes();
        }

        /// <summary>
        /// Takes a Primitive named aNet, not a Net wrapper, and unwraps it as usual.
        /// </summary>
        public void NetRemoved(Primitive aNet)

        {
            Implementation.NetRemoved(aNet?.Implementation);
        }

        /// <summary>
        /// itemsSelected is staged in a local, passed by ref and copied back, so the caller's bool
        /// holds what the implementation wrote. The result is returned separately, and aList is an
        /// object passed unchanged.
        /// </summary>
        public bool FastCrossSelect(object aList,ref bool itemsSelected,bool clearExisting)

        {
bool itemsSelectedValue = (bool)itemsSelected;
bool returnValue = (bool)Implementation.FastCrossSelect(aList,ref itemsSelectedValue,clearExisting);
itemsSelected = (bool)itemsSelectedValue;
return returnValue;
        }

        /// <summary>
        /// Both axes come back in one call through the ref doubles, which are written in place.
        /// </summary>
        public void GetState_VisibleGridXYSize(ref double aXSize,ref double aYSize)

        {
Implementation.GetState_VisibleGridXYSize(ref aXSize,ref aYSize);

        }

        public void GetState_BigVisibleGridXYSize(ref double aXSize,ref double aYSize)

        {
Implementation.GetState_BigVisibleGridXYSize(ref aXSize,ref aYSize);

        }

        public void NotifyPropertiesChanged()

        {
            Implementation.NotifyPropertiesChanged();
        }

        /// <summary>
        /// The pour index counter has an init call and a next-value call. Nothing here ties them to
        /// the SignalLayerPourIndexMaxCount property.
        /// </summary>
        public void SignalLayerPourIndexMaxCount_Init()

        {
            Implementation.SignalLayerPourIndexMaxCount_Init();
        }

        public int SignalLayerPourIndexMaxCount_GetNextValue()

        {
            return Implementation.SignalLayerPourIndexMaxCount_GetNextValue();
        }

        /// <summary>
        /// Ignoring changes has begin and end calls, and the wrapper adds no counter or check
        /// around them.
        /// </summary>
        public void BeginIgnoreChanges()

        {
            Implementation.BeginIgnoreChanges();
        }

        public void EndIgnoreChanges()

        {
            Implementation.EndIgnoreChanges();
        }

        /// <summary>
        /// A read separate from the ElectricalGridEnabled property, which goes through
        /// GetState_ElectricalGridEnabled.
        /// </summary>
        public bool ElectricalGridEnabled_FlagValue()

        {
            return Implementation.ElectricalGridEnabled_FlagValue();
        }

        /// <summary>
        /// Backs InternalPlaneNetName[layer]. The setter below takes the layer first and the net
        /// name second.
        /// </summary>
        protected string GetProperty_InternalPlaneNetName(RT_PCB.TV7_LayerWrapper aLayer)

        {
            return Implementation.GetProperty_InternalPlaneNetName(aLayer);
        }

        /// <summary>
        /// Backs LayerUsed[layer] in both directions.
        /// </summary>
        protected bool GetProperty_LayerUsed(RT_PCB.TV7_LayerWrapper aLayer)

        {
            return Implementation.GetProperty_LayerUsed(aLayer);
        }

        /// <summary>
        /// Backs the read-only LayerObjects[layer] indexer and wraps the result as LayerObject.
        /// </summary>
        protected LayerObject GetProperty_LayerObjects(RT_PCB.TV7_LayerWrapper aLayer)

        {
            return BaseWrapper.GetManagedWrapper<LayerObject>(Implementation.GetProperty_LayerObjects(aLayer));
        }

        protected void SetProperty_InternalPlaneNetName(RT_PCB.TV7_LayerWrapper aLayer,string aNetName)

        {
            Implementation.SetProperty_InternalPlaneNetName(aLayer,aNetName);
        }

        protected void SetProperty_LayerUsed(RT_PCB.TV7_LayerWrapper aLayer,bool aLayerUsed)

        {
            Implementation.SetProperty_LayerUsed(aLayer,aLayerUsed);
        }

        protected void SetProperty_EditingFromTos(bool aValue)

        {
            Implementation.SetProperty_EditingFromTos(aValue);
        }

        /// <summary>
        /// GraphicalView is a raw interface in both directions.
        /// </summary>
        protected GraphicalInterface.IPCBGraphicalViewInterface GetState_GraphicalView()
        {
            return Implementation.GetState_GraphicalView();
        }

        protected void SetState_GraphicalView(GraphicalInterface.IPCBGraphicalViewInterface aView)

        {
            Implementation.SetState_GraphicalView(aView);
        }

        /// <summary>
        /// Two protected preference reads with no setters in this class.
        /// </summary>
        protected bool GetPrefsCrossSelectMasking()
        {
            return Implementation.GetPrefsCrossSelectMasking();
        }

        protected RT_Workspace.THighlightMethodSet GetCrossSelectHightlightMethods()
        {
            return Implementation.GetCrossSelectHightlightMethods();
        }

        /// <summary>
        /// The Situs strategy is a raw interface in both directions. SitusStrategyValid further
        /// down is a separate bool check.
        /// </summary>
        protected PCBInterfaces.IPCB_SitusStrategy GetProperty_SitusStrategy()
        {
            return Implementation.GetProperty_SitusStrategy();
        }

        protected void SetProperty_SitusStrategy(PCBInterfaces.IPCB_SitusStrategy aValue)

        {
            Implementation.SetProperty_SitusStrategy(aValue);
        }

        /// <summary>
        /// Backs FreePadName[template, default]. board.FreePadName["P", 1] reads
        /// GetFreePadName("P", 1), and assigning 7 calls SetFreePadName("P", 1, 7), so the default
        /// is passed even when writing.
        /// </summary>
        protected int GetFreePadName(string aTemplate,int aDefault)

        {
            return Implementation.GetFreePadName(aTemplate,aDefault);
        }

        protected void SetFreePadName(string aTemplate,int aDefault,int aValue)

        {
            Implementation.SetFreePadName(aTemplate,aDefault,aValue);
        }

        /// <summary>
        /// BoardIsFullyLoaded is a plain flag with a getter and a setter.
        /// </summary>
        protected bool GetProperty_BoardIsFullyLoaded()

        {
            return Implementation.GetProperty_BoardIsFullyLoaded();
        }

        protected void SetProperty_BoardIsFullyLoaded(bool aValue)

        {
            Implementation.SetProperty_BoardIsFullyLoaded(aValue);
        }

        protected bool GetProperty_LeftToRightSortedTrackEnds()

        {
            return Implementation.GetProperty_LeftToRightSortedTrackEnds();
        }

        protected void SetProperty_LeftToRightSortedTrackEnds(bool aValue)

        {
            Implementation.SetProperty_LeftToRightSortedTrackEnds(aValue);
        }

        /// <summary>
        /// Wrapped as ViaManager, and read-only through the property of the same name.
        /// </summary>
        protected ViaManager GetProperty_ViaManager()

        {
            return BaseWrapper.GetManagedWrapper<ViaManager>(Implementation.GetProperty_ViaManager());
        }

        /// <summary>
        /// The mechanical kind mapping crosses as a raw interface in both directions.
        /// </summary>
        protected DynMechanicalLayerToKindItemArray_intf.IDynMechanicalLayerToKindItemArray GetState_MechanicalLayerKindMapping()
        {
            return Implementation.GetState_MechanicalLayerKindMapping();
        }

        protected void SetState_MechanicalLayerKindMapping(DynMechanicalLayerToKindItemArray_intf.IDynMechanicalLayerToKindItemArray value)

        {
            Implementation.SetState_MechanicalLayerKindMapping(value);
        }

        protected void SetZoomOnViolations(bool value)

        {
            Implementation.SetZoomOnViolations(value);
        }

        protected void SetState_ExportFullGeometry(bool aValue)

        {
            Implementation.SetState_ExportFullGeometry(aValue);
        }

        /// <summary>
        /// aUpdateXSizeYSize defaults to true. The spatial and flat register and cancel methods
        /// each unwrap the primitive.
        /// </summary>
        public void P_RegisterWithSpatialWarehouse(Primitive p,bool aUpdateXSizeYSize = true)

        {
            Implementation.P_RegisterWithSpatialWarehouse(p?.Implementation,aUpdateXSizeYSize);
        }

        public void P_CancelSpatialWarehouseRegistration(Primitive p)

        {
            Implementation.P_CancelSpatialWarehouseRegistration(p?.Implementation);
        }

        public void P_RegisterWithFlatWarehouse(Primitive p)

        {
            Implementation.P_RegisterWithFlatWarehouse(p?.Implementation);
        }

        public void P_CancelFlatWarehouseRegistration(Primitive p)

        {
            Implementation.P_CancelFlatWarehouseRegistration(p?.Implementation);
        }

        /// <summary>
        /// Each call creates a new LayerObjectIteratorWrapper around the native iterator, so two
        /// calls give two separate wrapper objects. The _BottomToTop forms are separate native
        /// calls.
        /// </summary>
        public ILayerObjectIterator InternalPlaneLayerIterator_BottomToTop()

        {
            return new LayerObjectIteratorWrapper(Implementation.InternalPlaneLayerIterator_BottomToTop());
        }

        public ILayerObjectIterator LayerIterator_BottomToTop()

        {
            return new LayerObjectIteratorWrapper(Implementation.LayerIterator_BottomToTop());
        }

        public ILayerObjectIterator InternalPlaneLayerIterator()
        {
            return new LayerObjectIteratorWrapper(Implementation.InternalPlaneLayerIterator());
        }

        public ILayerObjectIterator ElectricalLayerIterator_BottomToTop()
        {
            return new LayerObjectIteratorWrapper(Implementation.ElectricalLayerIterator_BottomToTop());
        }

        public ILayerObjectIterator ElectricalLayerIterator()
        {
            return new LayerObjectIteratorWrapper(Implementation.ElectricalLayerIterator());
        }

        public ILayerObjectIterator SignalLayerIterator()
        {
            return new LayerObjectIteratorWrapper(Implementation.SignalLayerIterator());
        }

        public ILayerObjectIterator SignalLayerIterator_BottomToTop()
        {
            return new LayerObjectIteratorWrapper(Implementation.SignalLayerIterator_BottomToTop());
        }

        public ILayerObjectIterator MechanicalLayerIterator()
        {
            return new LayerObjectIteratorWrapper(Implementation.MechanicalLayerIterator());
        }

        public ILayerObjectIterator MiscLayerIterator()

        {
            return new LayerObjectIteratorWrapper(Implementation.MiscLayerIterator());
        }

        public ILayerObjectIterator LayerIterator()
        {
            return new LayerObjectIteratorWrapper(Implementation.LayerIterator());
        }

        public ILayerObjectIterator LayerIterator_IncludeNonEditable()

        {
            return new LayerObjectIteratorWrapper(Implementation.LayerIterator_IncludeNonEditable());
        }

        /// <summary>
        /// The layer sets come back as raw IPCB_LayerSet interfaces.
        /// </summary>
        public RT_PCB.IPCB_LayerSet SignalLayers()

        {
            return Implementation.SignalLayers();
        }

        public RT_PCB.IPCB_LayerSet ElectricalLayers()

        {
            return Implementation.ElectricalLayers();
        }

        public RT_PCB.IPCB_LayerSet MechanicalLayers()

        {
            return Implementation.MechanicalLayers();
        }

        /// <summary>
        /// The four coordinates are passed by ref straight through, so the implementation can write
        /// the caller's variables in place.
        /// </summary>
        public void ClipZoomRect(ref int bx1,ref int by1,ref int bx2,ref int by2)

        {
Implementation.ClipZoomRect(ref bx1,ref by1,ref bx2,ref by2);

        }

        /// <summary>
        /// doFullUpdate and autoDisablePrims default to true, and the group is unwrapped.
        /// </summary>
        public void Navigate_HighlightGroup(Group group,RT_Workspace.THighlightMethodSet highlightMethods,bool clearExisting,bool doFullUpdate = true,bool autoDisablePrims = true)

        {
            Implementation.Navigate_HighlightGroup(group?.Implementation,highlightMethods,clearExisting,doFullUpdate,autoDisablePrims);
        }

        /// <summary>
        /// The defaults are false for highBoardOutline and true for clearExistingHighlights and
        /// fullUpdate.
        /// </summary>
        public void Navigate_HighlightObjectList(Container objectList,RT_Workspace.THighlightMethodSet highlightMethods,bool clearExisting,bool highBoardOutline = false,bool clearExistingHighlights = true,bool fullUpdate = true)

        {
            Implementation.Navigate_HighlightObjectList(objectList?.Implementation,highlightMethods,clearExisting,highBoardOutline,clearExistingHighlights,fullUpdate);
        }

        /// <summary>
        /// Returns a Group wrapper for the given list; a null list crosses as null.
        /// </summary>
        public Group Navigate_CreateGroupFromObjectList(Container objectList)

        {
            return BaseWrapper.GetManagedWrapper<Group>(Implementation.Navigate_CreateGroupFromObjectList(objectList?.Implementation));
        }

        public void Navigate_ZoomOnPrimitive(Primitive primitive,bool clearExisting)

        {
            Implementation.Navigate_ZoomOnPrimitive(primitive?.Implementation,clearExisting);
        }

        public void Navigate_ZoomOnGroup(Group group,bool clearExisting)

        {
            Implementation.Navigate_ZoomOnGroup(group?.Implementation,clearExisting);
        }

        /// <summary>
        /// forceSmooth defaults to false, and the rectangle crosses unchanged.
        /// </summary>
        public void Navigate_ZoomOnGroupAndRect(Group group,bool clearExisting,RT_PCB.TCoordRectWrapper aRect,bool forceSmooth = false)

        {
Implementation.Navigate_ZoomOnGroupAndRect(group?.Implementation,clearExisting,aRect,forceSmooth);

        }

        public void Navigate_SelectGroup(Group group,bool clearExisting)

        {
            Implementation.Navigate_SelectGroup(group?.Implementation,clearExisting);
        }

        public void Navigate_SelectList(Container aList,bool clearExisting)

        {
            Implementation.Navigate_SelectList(aList?.Implementation,clearExisting);
        }

        /// <summary>
        /// maskBoardOutline defaults to false and autoDisablePrims to true.
        /// </summary>
        public void Navigate_MaskGroup(Group group,bool clearExisting,bool maskBoardOutline = false,bool autoDisablePrims = true)

        {
            Implementation.Navigate_MaskGroup(group?.Implementation,clearExisting,maskBoardOutline,autoDisablePrims);
        }

        public void Navigate_EnableGroup(Group group,bool enable,bool clearExisting)

        {
            Implementation.Navigate_EnableGroup(group?.Implementation,enable,clearExisting);
        }

        public bool Navigate_ZoomOnViolations(Group group,bool clearExisting)

        {
            return Implementation.Navigate_ZoomOnViolations(group?.Implementation,clearExisting);
        }

        public Group Navigate_GetAffectedObjectsList(Container objectList)

        {
            return BaseWrapper.GetManagedWrapper<Group>(Implementation.Navigate_GetAffectedObjectsList(objectList?.Implementation));
        }

        /// <summary>
        /// The three clear calls differ only in which native method they reach; none of them takes
        /// an argument.
        /// </summary>
        public void Navigate_Clear()

        {
            Implementation.Navigate_Clear();
        }

        public void Navigate_Clear_No_Update()

        {
            Implementation.Navigate_Clear_No_Update();
        }

        public void Navigate_Clear_KeepSelected()

        {
            Implementation.Navigate_Clear_KeepSelected();
        }

        public void EnableAllPrimitives(bool makeEnabled)

        {
            Implementation.EnableAllPrimitives(makeEnabled);
        }

        public bool DisabledPrimitivesAreEditable()

        {
            return Implementation.DisabledPrimitivesAreEditable();
        }

        public void Reset_DisabledPrimitivesAreEditable()

        {
            Implementation.Reset_DisabledPrimitivesAreEditable();
        }

        public bool IsEmptyHighlight()

        {
            return Implementation.IsEmptyHighlight();
        }

        /// <summary>
        /// The shelve calls take flags or a SignalLayerPolygon. PolygonCount passes countShelved
        /// unchanged and returns the implementation's count.
        /// </summary>
        public void ShelvePolygons(bool selectedOnly)

        {
            Implementation.ShelvePolygons(selectedOnly);
        }

        public void UnShelvePolygons(bool suppressRepour)

        {
            Implementation.UnShelvePolygons(suppressRepour);
        }

        public void ShelveSinglePolygon(SignalLayerPolygon polygon)

        {
            Implementation.ShelveSinglePolygon(polygon?.Implementation);
        }

        public int PolygonCount(bool countShelved)

        {
            return Implementation.PolygonCount(countShelved);
        }

        public Container GetSignalPolygons()

        {
            return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetSignalPolygons());
        }

        public Container GetSplitPlanePolygons()

        {
            return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetSplitPlanePolygons());
        }

        /// <summary>
        /// The pull-back distance is an int for one layer.
        /// </summary>
        public int GetState_PlanePullBackDistance(RT_PCB.TV7_LayerWrapper aLayer)

        {
            return Implementation.GetState_PlanePullBackDistance(aLayer);
        }

        public void ConnectivelyValidateNets()

        {
            Implementation.ConnectivelyValidateNets();
        }

        public void CorrectWithZoomPrecision(ref int bx1,ref int by1,ref int bx2,ref int by2)

        {
Implementation.CorrectWithZoomPrecision(ref bx1,ref by1,ref bx2,ref by2);

        }

        /// <summary>
        /// The rectangle is copied into r2, passed by ref and copied back, so the caller's
        /// rectangle holds the implementation's result.
        /// </summary>
        public void CorrectWithZoomPrecision(ref RT_PCB.TCoordRectWrapper r)

        {
RT_PCB.TCoordRectWrapper r2 = r;
Implementation.CorrectWithZoomPrecision(ref r2);
r = r2;

        }

        public bool HasServerDocument()
        {
            return Implementation.HasServerDocument();
        }

        public void AutoCreateLayerPairsFromPrimitives()

        {
            Implementation.AutoCreateLayerPairsFromPrimitives();
        }

        public void InitializeHealthCheckManager()

        {
            Implementation.InitializeHealthCheckManager();
        }

        public void UpdateAllStandaloneSpecialStrings()

        {
            Implementation.UpdateAllStandaloneSpecialStrings();
        }

        public void ValidateBoardOutlineRegions()

        {
            Implementation.ValidateBoardOutlineRegions();
        }

        public void RebuildCoverlayOutlines()

        {
            Implementation.RebuildCoverlayOutlines();
        }

        /// <summary>
        /// The coverlay checks take a LayerStack wrapper; a null stack crosses as null.
        /// </summary>
        public bool IsCoverlayLayerDefinedInLayerStackManager(LayerStack subStack)

        {
            return Implementation.IsCoverlayLayerDefinedInLayerStackManager(subStack?.Implementation);
        }

        public bool IsTopCoverlayLayerDefinedInLayerStackManager(LayerStack subStack)

        {
            return Implementation.IsTopCoverlayLayerDefinedInLayerStackManager(subStack?.Implementation);
        }

        public bool IsBottomCoverlayLayerDefinedInLayerStackManager(LayerStack subStack)

        {
            return Implementation.IsBottomCoverlayLayerDefinedInLayerStackManager(subStack?.Implementation);
        }

        public bool IsBoardRegionHasCoverlayRegions(Primitive aBoardRegion)

        {
            return Implementation.IsBoardRegionHasCoverlayRegions(aBoardRegion?.Implementation);
        }

        public bool IsAcceptablePrimitiveForLayerUsed(Primitive aPrim)

        {
            return Implementation.IsAcceptablePrimitiveForLayerUsed(aPrim?.Implementation);
        }

        public bool SitusStrategyValid()

        {
            return Implementation.SitusStrategyValid();
        }

        public string GetMechanicalLayerDescription(RT_PCB.TV7_LayerWrapper l)

        {
            return Implementation.GetMechanicalLayerDescription(l);
        }

        public void InvalidateAffectedSpecialStrings(RT_PCB.TObjectId objectID)

        {
            Implementation.InvalidateAffectedSpecialStrings(objectID);
        }

        public void UpdateSpecialStringsBounds()

        {
            Implementation.UpdateSpecialStringsBounds();
        }

        public void UpdateBoardSizeRelatedSpecialStrings()

        {
            Implementation.UpdateBoardSizeRelatedSpecialStrings();
        }

        public void InvalidateScopeTester()

        {
            Implementation.InvalidateScopeTester();
        }

        public void ValidateScopeTester()

        {
            Implementation.ValidateScopeTester();
        }

        public void Preprocess()

        {
            Implementation.Preprocess();
        }

        public void PostProcess()

        {
            Implementation.PostProcess();
        }

        /// <summary>
        /// Live highlight mode has start, stop and query calls, and the wrapper keeps no flag of
        /// its own.
        /// </summary>
        public void Start_LiveHighlightMode()

        {
            Implementation.Start_LiveHighlightMode();
        }

        public void Stop_LiveHighlightMode()

        {
            Implementation.Stop_LiveHighlightMode();
        }

        public bool InLiveHighlightMode()

        {
            return Implementation.InLiveHighlightMode();
        }

        public bool ReportStackupCompatibilityForEmbeddedBoards(bool runReport = false)

        {
            return Implementation.ReportStackupCompatibilityForEmbeddedBoards(runReport);
        }

        /// <summary>
        /// The string is staged in a local and copied back, so the caller's string holds what the
        /// implementation wrote. The bool is returned separately.
        /// </summary>
        public bool ValidateEmbeddedArrayLayerStack(ref string aValidateStr)

        {
string aValidateStrValue = (string)aValidateStr;
bool returnValue = (bool)Implementation.ValidateEmbeddedArrayLayerStack(ref aValidateStrValue);
aValidateStr = (string)aValidateStrValue;
return returnValue;
        }

        /// <summary>
        /// forceRebuild defaults to false and redrawView to true.
        /// </summary>
        public void Update_PCBGraphicalView(bool forceRebuild = false,bool redrawView = true)

        {
            Implementation.Update_PCBGraphicalView(forceRebuild,redrawView);
        }

        public RT_Workspace.IComponentMappings RefreshComponentModelMappings()
        {
            return Implementation.RefreshComponentModelMappings();
        }

        public void SetState_UpdateViewConfig_MechLayerInSingleLayerMode()

        {
            Implementation.SetState_UpdateViewConfig_MechLayerInSingleLayerMode();
        }

        public void SetState_SwitchOutputCapabilityMode(bool aOutputCapability)

        {
            Implementation.SetState_SwitchOutputCapabilityMode(aOutputCapability);
        }

        public bool GetState_SwitchOutputCapabilityMode()

        {
            return Implementation.GetState_SwitchOutputCapabilityMode();
        }

        /// <summary>
        /// Both out strings are filled from locals after the native call. They are assigned even
        /// when the call returns false.
        /// </summary>
        public bool GetState_ViewConfigAsString(out string configType,out string config)

        {
string configTypeValue;
string configValue;
bool returnValue = (bool)Implementation.GetState_ViewConfigAsString(out configTypeValue,out configValue);
configType = (string)configTypeValue;
config = (string)configValue;
return returnValue;
        }

        public bool SetState_ViewConfigFromString(string configType,string config)

        {
            return Implementation.SetState_ViewConfigFromString(configType,config);
        }

        /// <summary>
        /// Has the same arguments as SetState_ViewConfigFromString but goes to a separate native
        /// call.
        /// </summary>
        public bool SetState_ViewConfigFromString_ForceRebuild(string configType,string config)

        {
            return Implementation.SetState_ViewConfigFromString_ForceRebuild(configType,config);
        }

        /// <summary>
        /// Takes a type and a configuration in and hands back the resulting pair through
        /// outConfigType and outConfig, copied from locals.
        /// </summary>
        public bool SelectNewViewConfiguration(string configType,string config,out string outConfigType,out string outConfig)

        {
string outConfigTypeValue;
string outConfigValue;
bool returnValue = (bool)Implementation.SelectNewViewConfiguration(configType,config,out outConfigTypeValue,out outConfigValue);
outConfigType = (string)outConfigTypeValue;
outConfig = (string)outConfigValue;
return returnValue;
        }

        public void Update_ViewConfig(GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 aConfig)

        {
            Implementation.Update_ViewConfig(aConfig);
        }

        /// <summary>
        /// config is copied from a local after the call, whatever the bool result.
        /// </summary>
        public bool GetViewConfigurationByTypeAsString(string aType,out string config)

        {
string configValue;
bool returnValue = (bool)Implementation.GetViewConfigurationByTypeAsString(aType,out configValue);
config = (string)configValue;
return returnValue;
        }

        public void UpdateCachedVCSRevisionNumberSpecialStrings()

        {
            Implementation.UpdateCachedVCSRevisionNumberSpecialStrings();
        }

        /// <summary>
        /// All four arguments cross unchanged, and the bool is the implementation's result.
        /// </summary>
        public bool RunBatchDesignRuleCheck(string reportFileName,RT_PCB.TDRCReportFileFormat dRCReportFormat,bool displayReportFile,bool publishToWeb)

        {
            return Implementation.RunBatchDesignRuleCheck(reportFileName,dRCReportFormat,displayReportFile,publishToWeb);
        }

        public void ForceUpdate_ViaStartStopLayersFromStack()

        {
            Implementation.ForceUpdate_ViaStartStopLayersFromStack();
        }

        /// <summary>
        /// zTop and zBottom are filled through locals and assigned after the call.
        /// </summary>
        public void GetState_ZTopBottom(out float zTop,out float zBottom)

        {
float zTopValue;
float zBottomValue;
Implementation.GetState_ZTopBottom(out zTopValue,out zBottomValue);
zTop = (float)zTopValue;
zBottom = (float)zBottomValue;

        }

        /// <summary>
        /// The saving state is staged in a local, passed by ref and copied back, so
        /// PrepareBeforeSave and PostSave can each update the caller's value. PostLoadOrSave takes
        /// only a bool.
        /// </summary>
        public void PrepareBeforeSave(ref BoardObjDefs.TBoarsSavingState aState)

        {
BoardObjDefs.TBoarsSavingState aStateValue = (BoardObjDefs.TBoarsSavingState)aState;
Implementation.PrepareBeforeSave(ref aStateValue);
aState = (BoardObjDefs.TBoarsSavingState)aStateValue;
        }

        public void PostLoadOrSave(bool isSaving)

        {
            Implementation.PostLoadOrSave(isSaving);
        }

        public void PostSave(ref BoardObjDefs.TBoarsSavingState aState)

        {
BoardObjDefs.TBoarsSavingState aStateValue = (BoardObjDefs.TBoarsSavingState)aState;
Implementation.PostSave(ref aStateValue);
aState = (BoardObjDefs.TBoarsSavingState)aStateValue;
        }

        public void ClearPullBackPrimitives()

        {
            Implementation.ClearPullBackPrimitives();
        }

        /// <summary>
        /// AddObject takes the primitive and its unique ID; a null primitive crosses as null.
        /// </summary>
        public void AddObject(Primitive aObject,string uniqueID)

        {
            Implementation.AddObject(aObject?.Implementation,uniqueID);
        }

        public void RemoveObject(Primitive aObject)

        {
            Implementation.RemoveObject(aObject?.Implementation);
        }

        /// <summary>
        /// Takes a Guid and an nint alongside the ID, all passed unchanged.
        /// </summary>
        public bool SupportsObject(string uniqueID,System.Guid iID,nint intf)

        {
            return Implementation.SupportsObject(uniqueID,iID,intf);
        }

        /// <summary>
        /// The single-object and container lookups by unique ID are separate native calls.
        /// </summary>
        public Primitive GetObjectByUniqueID(string uniqueID)

        {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.GetObjectByUniqueID(uniqueID));
        }

        public Container GetObjectsByUniqueID(string uniqueID)

        {
            return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetObjectsByUniqueID(uniqueID));
        }

        public string GenerateUniqueID()

        {
            return Implementation.GenerateUniqueID();
        }

        public void RecreateHandles()

        {
            Implementation.RecreateHandles();
        }

        public void LoadViewConfiguration(string aConfigurationName)

        {
            Implementation.LoadViewConfiguration(aConfigurationName);
        }

        public void PlaceViaStructureFeaturesGeometry()

        {
            Implementation.PlaceViaStructureFeaturesGeometry();
        }

        public void RemoveViaStructureFeaturesGeometry()

        {
            Implementation.RemoveViaStructureFeaturesGeometry();
        }

        public void CheckAndCreateLayerPairFromPrimitive(Primitive prim)

        {
            Implementation.CheckAndCreateLayerPairFromPrimitive(prim?.Implementation);
        }

        /// <summary>
        /// aSelfMapping defaults to false, and the other board is unwrapped.
        /// </summary>
        public RT_PCB.TV7_LayerWrapper GetOtherBoardLayerMappings(Primitive otherBoard,RT_PCB.TV7_LayerWrapper otherLayer,bool aSelfMapping = false)

        {
            return Implementation.GetOtherBoardLayerMappings(otherBoard?.Implementation,otherLayer,aSelfMapping);
        }

        public bool EmbeddedBoardIsPresent()

        {
            return Implementation.EmbeddedBoardIsPresent();
        }

        public void SetSilkscreenClipperSettings(RT_PCB.IPCB_SilkscreenClipperSettings aValue)

        {
            Implementation.SetSilkscreenClipperSettings(aValue);
        }

        /// <summary>
        /// Component unique IDs are checked by string and added or removed by component; a null
        /// Comp crosses as null.
        /// </summary>
        public bool ComponentUniqueIDExists(string aUniqueID)

        {
            return Implementation.ComponentUniqueIDExists(aUniqueID);
        }

        public void ComponentUniqueIDAdd(Comp aComp)

        {
            Implementation.ComponentUniqueIDAdd(aComp?.Implementation);
        }

        public void ComponentUniqueIDRemove(Comp aComp)

        {
            Implementation.ComponentUniqueIDRemove(aComp?.Implementation);
        }

        /// <summary>
        /// The bending graph crosses as object in both directions, with no typing here.
        /// </summary>
        public void SetBendingGraph(object bendingGraph)

        {
            Implementation.SetBendingGraph(bendingGraph);
        }

        public object GetBendingGraph()

        {
            return Implementation.GetBendingGraph();
        }

        public void IncrementTimestamp()

        {
            Implementation.IncrementTimestamp();
        }

        public void IncrementStateId()

        {
            Implementation.IncrementStateId();
        }

        public void HandleLayerSetChanged()

        {
            Implementation.HandleLayerSetChanged();
        }

        /// <summary>
        /// Both polygon flags default to true, and the query string crosses unchanged.
        /// </summary>
        public void ApplySelectabilityFilter(string aQueryExpression,bool aCanSelectNetPolygons = true,bool aCanSelectNonNetPolygons = true)

        {
            Implementation.ApplySelectabilityFilter(aQueryExpression,aCanSelectNetPolygons,aCanSelectNonNetPolygons);
        }

        /// <summary>
        /// The defaults are eTraditionalVia and eFeatureSideBoth. This overload picks layers by
        /// pair index; the next one picks them by low and high layer.
        /// </summary>
        public void ShowHoleSymbols(int symbolType,int symbolSize,int layerPairIndex,RT_PCB.TViaStructureType viaStructureType = RT_PCB.TViaStructureType.eTraditionalVia,RT_PCB.TViaStructureFeatureSide featureSide = RT_PCB.TViaStructureFeatureSide.eFeatureSideBoth)

        {
            Implementation.ShowHoleSymbols(symbolType,symbolSize,layerPairIndex,viaStructureType,featureSide);
        }

        public void ShowHoleSymbols(int symbolType,int symbolSize,RT_PCB.TV7_LayerWrapper lowLayer,RT_PCB.TV7_LayerWrapper highLAyer,RT_PCB.TViaStructureType viaStructureType = RT_PCB.TViaStructureType.eTraditionalVia,RT_PCB.TViaStructureFeatureSide featureSide = RT_PCB.TViaStructureFeatureSide.eFeatureSideBoth)

        {
            Implementation.ShowHoleSymbols(symbolType,symbolSize,lowLayer,highLAyer,viaStructureType,featureSide);
        }

        /// <summary>
        /// The counter-hole form passes the parameters object unchanged and has no defaults.
        /// </summary>
        public void ShowHoleSymbolsWithCounterHoles(int symbolType,int symbolSize,RT_PCB.TV7_LayerWrapper lowLayer,RT_PCB.TV7_LayerWrapper highLAyer,RT_PCB.IPCB_CounterHoleParams counterHoleParams)

        {
            Implementation.ShowHoleSymbolsWithCounterHoles(symbolType,symbolSize,lowLayer,highLAyer,counterHoleParams);
        }

        /// <summary>
        /// Takes several pair indices as an IDynIntegerArray.
        /// </summary>
        public void ShowHoleSymbolsEx(int symbolType,int symbolSize,StdTypesArray_intf.IDynIntegerArray layerPairIndices,RT_PCB.TViaStructureType viaStructureType = RT_PCB.TViaStructureType.eTraditionalVia,RT_PCB.TViaStructureFeatureSide featureSide = RT_PCB.TViaStructureFeatureSide.eFeatureSideBoth)

        {
            Implementation.ShowHoleSymbolsEx(symbolType,symbolSize,layerPairIndices,viaStructureType,featureSide);
        }

        public void ShowAllHoleSymbolsWithCurrentSettings()

        {
            Implementation.ShowAllHoleSymbolsWithCurrentSettings();
        }

        public void HideHoleSymbols()

        {
            Implementation.HideHoleSymbols();
        }

        /// <summary>
        /// aTouchingBoardRegion defaults to null, so leaving it out passes null.
        /// </summary>
        public Container GetCoverlayPrimitivesList(RT_PCB.TV7_LayerWrapper aLayer,Primitive aTouchingBoardRegion = null)

        {
            return BaseWrapper.GetManagedWrapper<Container>(Implementation.GetCoverlayPrimitivesList(aLayer,aTouchingBoardRegion?.Implementation));
        }

        /// <summary>
        /// Both skip flags default to false.
        /// </summary>
        public void CreateCoverlayOutlines(Primitive aBoardRegion,bool aSkipCheckCoverlaysTop = false,bool aSkipCheckCoverlaysBottom = false)

        {
            Implementation.CreateCoverlayOutlines(aBoardRegion?.Implementation,aSkipCheckCoverlaysTop,aSkipCheckCoverlaysBottom);
        }

        public void RemoveCoverlayOutlines(Primitive aBoardRegion,LayerStack aSubStack)

        {
            Implementation.RemoveCoverlayOutlines(aBoardRegion?.Implementation,aSubStack?.Implementation);
        }

        public void ResetCoverlayOpeningsCache()

        {
            Implementation.ResetCoverlayOpeningsCache();
        }

        public void RemoveNonExistedCoverlayOutlines()

        {
            Implementation.RemoveNonExistedCoverlayOutlines();
        }

        /// <summary>
        /// The layer is staged in a local, passed by ref and copied back, so the caller's layer
        /// holds the implementation's result; the bool is returned separately. The bottom form
        /// below works the same way.
        /// </summary>
        public bool GetTopCoverlayLayerForLayerStack(LayerStack aLayerStack,ref RT_PCB.TV7_LayerWrapper aCoverlayLayer)

        {
RT_PCB.TV7_LayerWrapper aCoverlayLayerValue = (RT_PCB.TV7_LayerWrapper)aCoverlayLayer;
bool returnValue = (bool)Implementation.GetTopCoverlayLayerForLayerStack(aLayerStack?.Implementation,ref aCoverlayLayerValue);
aCoverlayLayer = (RT_PCB.TV7_LayerWrapper)aCoverlayLayerValue;
return returnValue;
        }

        public bool GetBottomCoverlayLayerForLayerStack(LayerStack aLayerStack,ref RT_PCB.TV7_LayerWrapper aCoverlayLayer)

        {
RT_PCB.TV7_LayerWrapper aCoverlayLayerValue = (RT_PCB.TV7_LayerWrapper)aCoverlayLayer;
bool returnValue = (bool)Implementation.GetBottomCoverlayLayerForLayerStack(aLayerStack?.Implementation,ref aCoverlayLayerValue);
aCoverlayLayer = (RT_PCB.TV7_LayerWrapper)aCoverlayLayerValue;
return returnValue;
        }

        public bool IsTopCoverlayLayerExistInMasterLayerStack(LayerStack aLayerStack)

        {
            return Implementation.IsTopCoverlayLayerExistInMasterLayerStack(aLayerStack?.Implementation);
        }

        public bool IsBottomCoverlayLayerExistInMasterLayerStack(LayerStack aLayerStack)

        {
            return Implementation.IsBottomCoverlayLayerExistInMasterLayerStack(aLayerStack?.Implementation);
        }

        public void AssignLayerStackToLayerPairs()

        {
            Implementation.AssignLayerStackToLayerPairs();
        }

        public void UpdateLayerStackTables()

        {
            Implementation.UpdateLayerStackTables();
        }

        public void UpdateRTPLayerObject()

        {
            Implementation.UpdateRTPLayerObject();
        }

        public void UpdateDrillTablesAndSpecialStringValue()

        {
            Implementation.UpdateDrillTablesAndSpecialStringValue();
        }

        public void CheckPrimitiveLibraryLink(Primitive aPrimitive)

        {
            Implementation.CheckPrimitiveLibraryLink(aPrimitive?.Implementation);
        }

        public void LinkPrimitiveToTemplate(Primitive aPrimitive)

        {
            Implementation.LinkPrimitiveToTemplate(aPrimitive?.Implementation);
        }

        public void UnlinkPrimitiveFromTemplate(Primitive aPrimitive)

        {
            Implementation.UnlinkPrimitiveFromTemplate(aPrimitive?.Implementation);
        }

        /// <summary>
        /// The template crosses as nint.
        /// </summary>
        public void LinkToTemplate(Primitive aPrimitive,nint aTemplate)

        {
            Implementation.LinkToTemplate(aPrimitive?.Implementation,aTemplate);
        }

        public void UnlinkFromTemplate(Primitive aPrimitive)

        {
            Implementation.UnlinkFromTemplate(aPrimitive?.Implementation);
        }

        public void RemoveUnusedPadViaTemplates()

        {
            Implementation.RemoveUnusedPadViaTemplates();
        }

        /// <summary>
        /// aTemplate defaults to 0, so UpdateFromLibrary1() passes 0.
        /// </summary>
        public void UpdateFromLibrary1(nint aTemplate = 0)

        {
            Implementation.UpdateFromLibrary1(aTemplate);
        }

        public void UpdateFromLibrary2(nint aLibrary)

        {
            Implementation.UpdateFromLibrary2(aLibrary);
        }

        public void CheckDrillPair(Primitive aVia)

        {
            Implementation.CheckDrillPair(aVia?.Implementation);
        }

        public void SetState_PadViaLibraryChanged()

        {
            Implementation.SetState_PadViaLibraryChanged();
        }

        /// <summary>
        /// Updating the pad and via library has start and finish calls, and nothing here pairs
        /// them.
        /// </summary>
        public void StartUpdatingPadViaLibrary()

        {
            Implementation.StartUpdatingPadViaLibrary();
        }

        public void FinishUpdatingPadViaLibrary()

        {
            Implementation.FinishUpdatingPadViaLibrary();
        }

        public void RemoveWaivedViolationsForPrimitive(Primitive aPrimitive)

        {
            Implementation.RemoveWaivedViolationsForPrimitive(aPrimitive?.Implementation);
        }

        /// <summary>
        /// The lock call returns an nint and the unlock call takes nothing, so this class does not
        /// hand the returned value back.
        /// </summary>
        public nint WaivedViolationsLock()

        {
            return Implementation.WaivedViolationsLock();
        }

        public void WaivedViolationsUnlock()

        {
            Implementation.WaivedViolationsUnlock();
        }

        /// <summary>
        /// The view kind crosses unchanged, and the configuration comes back as a raw interface.
        /// </summary>
        public GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 PCBGraphicalViewConfiguration_Factory(xPCBTypes.TViewConfigurationKind aViewKind)

        {
            return Implementation.PCBGraphicalViewConfiguration_Factory(aViewKind);
        }

        public bool GetState_RigidFlexAdditionalLayers()

        {
            return Implementation.GetState_RigidFlexAdditionalLayers();
        }

        public void SetState_RigidFlexAdditionalLayers(bool value)

        {
            Implementation.SetState_RigidFlexAdditionalLayers(value);
        }

        public object GetGlobalRenderer()
        {
            return Implementation.GetGlobalRenderer();
        }

        protected RT_PCB.IPCB_DesignVariants GetDesignVariants()
        {
            return Implementation.GetDesignVariants();
        }

        protected RT_PCB.IPCB_FullComponents GetFullComponents()
        {
            return Implementation.GetFullComponents();
        }
        
        protected RT_PCB.IPCB_LayerToColor GetLayersColorProfile()
        {
            return Implementation.GetLayersColorProfile();
        }
        
        protected void SetLayersColorProfile(RT_PCB.IPCB_LayerToColor alayerToColor)
        {
            Implementation.SetLayersColorProfile(alayerToColor);
        }
        
        public void VariantChanged()

        {
            Implementation.VariantChanged();
        }

        public void SetupRouteToolPathLayer(RT_PCB.TV7_LayerWrapper aLayer)

        {
            Implementation.SetupRouteToolPathLayer(aLayer);
        }

        public void SetMechanicalLayerEnabled(RT_PCB.TV7_LayerWrapper aLayer,bool aValue)

        {
            Implementation.SetMechanicalLayerEnabled(aLayer,aValue);
        }

        /// <summary>
        /// ClearLayer and the CanClear checks pass aSilentMode unchanged and return the
        /// implementation's bool.
        /// </summary>
        public bool ClearLayer(RT_PCB.TV7_LayerWrapper aLayer,bool aSilentMode)
        {
            return Implementation.ClearLayer(aLayer,aSilentMode);
        }

        public bool CanClearLayer(RT_PCB.TV7_LayerWrapper aLayer,bool aSilentMode)
        {
            return Implementation.CanClearLayer(aLayer,aSilentMode);
        }

        public bool CanClearLayerPair(RT_PCB.TV7_LayerWrapper aLayerA,RT_PCB.TV7_LayerWrapper aLayerB,bool aSilentMode)

        {
            return Implementation.CanClearLayerPair(aLayerA,aLayerB,aSilentMode);
        }

        public RT_ClientServerInterface.IExternalFiles GetExternalFiles(bool aCheckForExistence)

        {
            return Implementation.GetExternalFiles(aCheckForExistence);
        }

        /// <summary>
        /// Absent fonts are read by count and by position; aPos is not range-checked here.
        /// </summary>
        public int AbsentTTFontsDetectedOnLoadCount()

        {
            return Implementation.AbsentTTFontsDetectedOnLoadCount();
        }

        public string GetAbsentTTFontDetectedOnLoad(int aPos)

        {
            return Implementation.GetAbsentTTFontDetectedOnLoad(aPos);
        }

        /// <summary>
        /// GetIdentifyingStringForPrimitive and FindPrimitiveByIdentifyingString map in opposite
        /// directions through separate native calls; the second wraps its result as Primitive.
        /// </summary>
        public string GetIdentifyingStringForPrimitive(Primitive p)

        {
            return Implementation.GetIdentifyingStringForPrimitive(p?.Implementation);
        }

        public Primitive FindPrimitiveByIdentifyingString(string s)

        {
            return BaseWrapper.GetManagedWrapper<Primitive>(Implementation.FindPrimitiveByIdentifyingString(s));
        }

        public ExpressionManager GetExpressionManager()

        {
            return BaseWrapper.GetManagedWrapper<ExpressionManager>(Implementation.GetExpressionManager());
        }

        public nint GetDialogsManager()
        {
            return Implementation.GetDialogsManager();
        }

        public nint GetPrintedElectronics()
        {
            return Implementation.GetPrintedElectronics();
        }

        public void SetLoadingComponentFromLibrary(bool aData)

        {
            Implementation.SetLoadingComponentFromLibrary(aData);
        }

        /// <summary>
        /// Both bools cross unchanged, and the primitive is unwrapped.
        /// </summary>
        public void UpdateBoardDataStructures(Primitive prim,bool sTreeNeedUpdating,bool flatDSNeedUpdating)

        {
            Implementation.UpdateBoardDataStructures(prim?.Implementation,sTreeNeedUpdating,flatDSNeedUpdating);
        }

        public void StartModelsMeshing()
        {
            Implementation.StartModelsMeshing();
        }

        public bool IsSimpleRigidFlexCompatible()
        {
            return Implementation.IsSimpleRigidFlexCompatible();
        }

        public void NeedsToDowngradeRF20()
        {
            Implementation.NeedsToDowngradeRF20();
        }

        public bool IsRigidFlex()
        {
            return Implementation.IsRigidFlex();
        }

        /// <summary>
        /// Read-only mode has enable and disable calls that each return a bool, plus IsReadOnly to
        /// query it.
        /// </summary>
        public bool EnableReadOnlyMode()
        {
            return Implementation.EnableReadOnlyMode();
        }

        public bool DisableReadOnlyMode()
        {
            return Implementation.DisableReadOnlyMode();
        }

        public bool IsReadOnly()
        {
            return Implementation.IsReadOnly();
        }

        public bool IsPrintedElectronics()
        {
            return Implementation.IsPrintedElectronics();
        }

        public PrintedElectronicsPrimitives CreatePrintedElectronicsTool()

        {
            return BaseWrapper.GetManagedWrapper<PrintedElectronicsPrimitives>(Implementation.CreatePrintedElectronicsTool());
        }

        public void FreePrintedElectronicsTool()
        {
            Implementation.FreePrintedElectronicsTool();
        }

        public string GetLayerNumberedDisplayName(RT_PCB.TV7_LayerWrapper aLayer)

        {
            return Implementation.GetLayerNumberedDisplayName(aLayer);
        }

        public string GetLayerNumberedDisplayNameForMenu(RT_PCB.TV7_LayerWrapper aLayer)

        {
            return Implementation.GetLayerNumberedDisplayNameForMenu(aLayer);
        }

        /// <summary>
        /// The active process object crosses as nint, followed by the abort and query calls.
        /// </summary>
        public void SetActiveProcessObject(nint aObj)
        {
            Implementation.SetActiveProcessObject(aObj);
        }

        public void AbortActiveProcess()
        {
            Implementation.AbortActiveProcess();
        }

        public bool ActiveProcessWasAborted()
        {
            return Implementation.ActiveProcessWasAborted();
        }

        /// <summary>
        /// Takes the layer wrapper along with the old and new kinds.
        /// </summary>
        public void AfterChangeMechanicalLayerKind(MechanicalLayer aLayerObject,RT_PCB.TMechanicalLayerKind aLayerKindOld,RT_PCB.TMechanicalLayerKind aLayerKindNew)
        {
            Implementation.AfterChangeMechanicalLayerKind(aLayerObject?.Implementation,aLayerKindOld,aLayerKindNew);
        }

        public int PlaceAssemblyDesignators(bool updateExisting)

        {
            return Implementation.PlaceAssemblyDesignators(updateExisting);
        }

        public void AddStackObjectToUpdateTentingAfterLoad(Primitive aPrimitive,bool aTentingTop,bool aTentingBottom)

        {
            Implementation.AddStackObjectToUpdateTentingAfterLoad(aPrimitive?.Implementation,aTentingTop,aTentingBottom);
        }

        /// <summary>
        /// The copper body list returned here has the type GetState_LayerArea expects, along with a
        /// layer.
        /// </summary>
        public RT_PCB.IPCB_CopperBodyList GetState_CopperBodyList()

        {
            return Implementation.GetState_CopperBodyList();
        }

        public double GetState_LayerArea(RT_PCB.IPCB_CopperBodyList copperBodyList,RT_PCB.TV7_LayerWrapper layer)

        {
            return Implementation.GetState_LayerArea(copperBodyList,layer);
        }

        /// <summary>
        /// The library crosses as a BaseWrapper and is unwrapped.
        /// </summary>
        public void ImportFromComponentLibrary(BaseWrapper pCBLibrary,bool arrangeComponents)

        {
            Implementation.ImportFromComponentLibrary(pCBLibrary?.Implementation,arrangeComponents);
        }

        public void ExportToComponentLibrary(BaseWrapper pCBLibrary)

        {
            Implementation.ExportToComponentLibrary(pCBLibrary?.Implementation);
        }

        public RT_ManufacturingInfo.IPCB_ManufacturingInfoProvider GetManufacturingInfoProvider()
        {
            return Implementation.GetManufacturingInfoProvider();
        }

        public RT_ManufacturingDRCProvider.IPCB_ManufacturingDRCProvider GetManufacturingDRCProvider()
        {
            return Implementation.GetManufacturingDRCProvider();
        }

        public RT_ManufacturingDRCProvider.XLibraries.IPCB_XLibManufacturingDRCProvider GetXLibManufacturingDRCProvider()
        {
            return Implementation.GetXLibManufacturingDRCProvider();
        }

        public void InitAutoTraceTuningOptions()

        {
            Implementation.InitAutoTraceTuningOptions();
        }

        public bool HasShelvedOrModifiedPolygons()

        {
            return Implementation.HasShelvedOrModifiedPolygons();
        }

        public bool HasMatrixRule()

        {
            return Implementation.HasMatrixRule();
        }

        public void InvalidateHasMatrixRule()

        {
            Implementation.InvalidateHasMatrixRule();
        }

        public bool HasPolygonsWithNeckWidthFromRule()

        {
            return Implementation.HasPolygonsWithNeckWidthFromRule();
        }

        public bool HasWirebonds()

        {
            return Implementation.HasWirebonds();
        }

        public int SignalLayerCount()

        {
            return Implementation.SignalLayerCount();
        }

        public void CleanupHighlitePrimitiveAfterEditing()

        {
            Implementation.CleanupHighlitePrimitiveAfterEditing();
        }

        public void SetHighlitePrimitiveToEdit(RT_PCB.IPCB_Primitive aPrimitive)

        {
            Implementation.SetHighlitePrimitiveToEdit(aPrimitive);
        }

        public RT_PCB.IPCB_Primitive GetHighlitePrimitiveToEdit()

        {
            return Implementation.GetHighlitePrimitiveToEdit();
        }

        public nint WirebondTemplatesManager()
        {
            return Implementation.WirebondTemplatesManager();
        }

        public RT_PCB.IPCB_GraphicCodeGenerator GraphicCodeGenerator()
        {
            return Implementation.GraphicCodeGenerator();
        }

        public RT_PCB.IPCB_AccordionMakerSettings GetState_FaceFillingOptions()

        {
            return Implementation.GetState_FaceFillingOptions();
        }

        /// <summary>
        /// Observers cross as nint and are added or removed by value.
        /// </summary>
        public void AddObserver(nint aObserver)
        {
            Implementation.AddObserver(aObserver);
        }

        public void RemoveObserver(nint aObserver)
        {
            Implementation.RemoveObserver(aObserver);
        }

        /// <summary>
        /// RigidFlex20Enabled is a plain flag. IsRF20Used and NeedsToDowngradeRF20 are separate
        /// calls.
        /// </summary>
        protected void SetState_RigidFlex20Enabled(bool aValue)

        {
            Implementation.SetState_RigidFlex20Enabled(aValue);
        }

        protected bool GetState_RigidFlex20Enabled()
        {
            return Implementation.GetState_RigidFlex20Enabled();
        }

        protected ElectricalCalculation GetState_ElectricalCalculation()

        {
            return BaseWrapper.GetManagedWrapper<ElectricalCalculation>(Implementation.GetState_ElectricalCalculation());
        }

        protected bool GetState_IsSingleLayerPCB()
        {
            return Implementation.GetState_IsSingleLayerPCB();
        }

        protected RT_PCB.TV7_LayerWrapper GetState_SingleLayer()
        {
            return Implementation.GetState_SingleLayer();
        }

        public void SpecialWarehouse_Register(Primitive prim)

        {
            Implementation.SpecialWarehouse_Register(prim?.Implementation);
        }

        public void SpecialWarehouse_CancelRegistration(Primitive prim)

        {
            Implementation.SpecialWarehouse_CancelRegistration(prim?.Implementation);
        }

        public void SetGuidsLoadedFromFile(bool value)

        {
            Implementation.SetGuidsLoadedFromFile(value);
        }

        public LayerStack GetFirstValidStackInSingleLayerMode()

        {
            return BaseWrapper.GetManagedWrapper<LayerStack>(Implementation.GetFirstValidStackInSingleLayerMode());
        }

        /// <summary>
        /// Extra serialized data is appended here, then updated and read by index.
        /// UpdateConstraintManagerExtraSerializedData returns a bool.
        /// </summary>
        public void AddConstraintManagerExtraSerializedData(string aData)

        {
            Implementation.AddConstraintManagerExtraSerializedData(aData);
        }

        public bool UpdateConstraintManagerExtraSerializedData(int aIndex,string aData)

        {
            return Implementation.UpdateConstraintManagerExtraSerializedData(aIndex,aData);
        }

        public int GetState_ConstraintManagerExtraDataCount()

        {
            return Implementation.GetState_ConstraintManagerExtraDataCount();
        }

        public string GetState_ConstraintManagerExtraData(int aIndex)

        {
            return Implementation.GetState_ConstraintManagerExtraData(aIndex);
        }

        /// <summary>
        /// Returns the geometry for one primitive and layer as a raw IPCB_GeometricPolygon.
        /// </summary>
        public RT_PCB.IPCB_GeometricPolygon GetZAxisClearanceGeometry(Primitive aPrimitive,RT_PCB.TV7_LayerWrapper aLayer)

        {
            return Implementation.GetZAxisClearanceGeometry(aPrimitive?.Implementation,aLayer);
        }

        /// <summary>
        /// aClearance is copied from a local after the call, whatever the bool result.
        /// </summary>
        public bool GetZAxisClearanceOnLayer(Primitive aPrimitive,RT_PCB.TV7_LayerWrapper aLayer,out int aClearance)

        {
int aClearanceValue;
bool returnValue = (bool)Implementation.GetZAxisClearanceOnLayer(aPrimitive?.Implementation,aLayer,out aClearanceValue);
aClearance = (int)aClearanceValue;
return returnValue;
        }

        /// <summary>
        /// The callback is wrapped by ProcPrimitiveWrapper.Create, and the second overload adds a
        /// layer.
        /// </summary>
        public void ClearZAxisClearanceCachedGeometry(Action<Primitive> aPrimProc)

        {
            Implementation.ClearZAxisClearanceCachedGeometry(ProcPrimitiveWrapper.Create(aPrimProc));
        }

        public void ClearZAxisClearanceCachedGeometry(Action<Primitive> aPrimProc,RT_PCB.TV7_LayerWrapper aLayer)

        {
            Implementation.ClearZAxisClearanceCachedGeometry(ProcPrimitiveWrapper.Create(aPrimProc),aLayer);
        }

        public void RemoveZAxisClearanceCachedGeometry(Primitive aPrimitive,RT_PCB.TV7_LayerWrapper aLayer)

        {
            Implementation.RemoveZAxisClearanceCachedGeometry(aPrimitive?.Implementation,aLayer);
        }

        /// <summary>
        /// Fills the caller's container through its implementation.
        /// </summary>
        public void CollectZAxisClearanceSupposedPrimitives(Container aContainer,RT_PCB.TV7_LayerWrapper aLayer)

        {
            Implementation.CollectZAxisClearanceSupposedPrimitives(aContainer?.Implementation,aLayer);
        }

        #endregion // Procedures for C# implementation

    }
}
