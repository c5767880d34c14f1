/*
 * Exposes product feature settings as process-wide static values, all read from one feature
 * provider that a thread-safe Lazy obtains on first use. The Lazy's factory asks the wrappers
 * entry point for its tools and then for their ProductFeatures object. Each nested class calls
 * either PCB() or EDA() on that object, with one getter per field. The fields are static readonly,
 * so each class reads all of its getters when its type initializer runs and keeps those values for
 * the rest of the process. MechanicalLayerName is the exception: it queries the provider on every
 * call. The entry point must be ready before any member is first touched, because a failure at
 * that point stays cached in the Lazy or in the failed type initializer.
 */
namespace Melnotro.Pcb.DataModel
{

/// <summary>
/// Holds only the shared Lazy; every value lives in the nested PCB and EDA classes. Each nested
/// class has its own type initializer. Reading PCB.Rules.Clearance runs the Rules initializer, and
/// through the Lazy this class's initializer, but it does not require PCB's own field list to be
/// read first. A failure in one nested class's getters therefore leaves the other nested classes
/// able to initialize, as long as the Lazy itself succeeded.
/// </summary>
public static class ProductFeatures
{
	/// <summary>
	/// Passing true as the second argument selects ExecutionAndPublication mode. If several threads
	/// reach their first feature read at once, only one runs the factory; the others wait and share
	/// its result. In this mode an exception from the factory is cached and rethrown on every later
	/// Value read, so a too-early first read breaks all features for the process. A factory that
	/// reads Value again on the same thread gets InvalidOperationException, so building the tools
	/// chain must not read these feature classes. The provider object returned is kept for the
	/// process, and nothing here replaces it.
	/// </summary>
	private static readonly System.Lazy<DatamodelCompatibility_intf.IProductFeatures> ProductFeaturesLazy = new System.Lazy<DatamodelCompatibility_intf.IProductFeatures>(() => Melnotro.Pcb.DataModel.Wrappers.EntryPoint.Instance.GetTools().ProductFeatures(), true);
	
	/// <summary>
	/// Each top-level field maps to the PCB() getter of the same name; for example,
	/// MultiThreadedFileLoad reads PCB().MultiThreadedFileLoad(). The first read of any PCB field
	/// runs the type initializer, which evaluates every field initializer in source order and calls
	/// PCB() afresh for each one. If any getter throws, the whole class fails with
	/// TypeInitializationException and stays unusable for the process, not just the field whose
	/// getter failed.
	/// </summary>
	public static class PCB
	{
		
		/// <summary>
		/// Nothing is cached here, unlike the fields. Every call goes through the Lazy to
		/// PCB().MechanicalLayerName, so a name the provider changes after startup is seen on the
		/// next call. The method uses only the outer Lazy, not PCB's stored fields. layerNumber is
		/// passed on unchanged with no range check in this method, so what a given number yields is
		/// decided entirely by the provider.
		/// </summary>
		public static string MechanicalLayerName(int layerNumber)
		{
			// The first call here may be the one that creates the provider. In that case it
			// carries the factory's cost and, in the failing case, the cached factory exception
			// that every later call will rethrow.
			return ProductFeaturesLazy.Value.PCB().MechanicalLayerName(layerNumber);
		}
	
		/// <summary>
		/// Field initializers run in this textual order, so this getter is the first one the PCB
		/// initializer calls. A throw here stops the initializer before any later field is
		/// assigned, and the class is left failed rather than half-filled.
		/// </summary>
		public static readonly bool MultiThreadedFileLoad = ProductFeaturesLazy.Value.PCB().MultiThreadedFileLoad();
		/// <summary>
		/// Reads PCB().ShowViolationDetails(), a different getter from the one behind
		/// Violations.ShowDetails further down. The two values are stored independently and are
		/// never reconciled here, so callers that check one do not see the other.
		/// </summary>
		public static readonly bool ShowViolationDetails = ProductFeaturesLazy.Value.PCB().ShowViolationDetails();
		public static readonly bool SimpleProcessPolygons = ProductFeaturesLazy.Value.PCB().SimpleProcessPolygons();
		public static readonly bool NetAnalyzerEnabled = ProductFeaturesLazy.Value.PCB().NetAnalyzerEnabled();
		public static readonly bool UseGraphBasedNetBuild = ProductFeaturesLazy.Value.PCB().UseGraphBasedNetBuild();
		public static readonly bool OldBrokenNetAnalizer = ProductFeaturesLazy.Value.PCB().OldBrokenNetAnalizer();
		public static readonly bool FastBuildJumperConnections = ProductFeaturesLazy.Value.PCB().FastBuildJumperConnections();
		public static readonly bool FastParameterDictionary = ProductFeaturesLazy.Value.PCB().FastParameterDictionary();
		public static readonly bool SaveConnectivityGraph = ProductFeaturesLazy.Value.PCB().SaveConnectivityGraph();
		public static readonly bool StructuredStorageUseReadCache = ProductFeaturesLazy.Value.PCB().StructuredStorageUseReadCache();
		public static readonly bool OptimizeTrapezoidMap = ProductFeaturesLazy.Value.PCB().OptimizeTrapezoidMap();
		public static readonly bool OptimizeNon45Shapes = ProductFeaturesLazy.Value.PCB().OptimizeNon45Shapes();
		public static readonly bool OptimizeNon45Trapezoids = ProductFeaturesLazy.Value.PCB().OptimizeNon45Trapezoids();
		public static readonly bool UsePolicyPoint2PointRouter = ProductFeaturesLazy.Value.PCB().UsePolicyPoint2PointRouter();
		public static readonly bool UseShortestPolicyRouter = ProductFeaturesLazy.Value.PCB().UseShortestPolicyRouter();
		public static readonly bool FractureLargeArcs = ProductFeaturesLazy.Value.PCB().FractureLargeArcs();
		public static readonly bool UseSpatialForGroups = ProductFeaturesLazy.Value.PCB().UseSpatialForGroups();
		public static readonly bool UseDX10 = ProductFeaturesLazy.Value.PCB().UseDX10();
		public static readonly bool OptimizePCBFilter = ProductFeaturesLazy.Value.PCB().OptimizePCBFilter();
		public static readonly bool TrueArcsPolygonPour = ProductFeaturesLazy.Value.PCB().TrueArcsPolygonPour();
		public static readonly bool V2UndoRedoSystem = ProductFeaturesLazy.Value.PCB().V2UndoRedoSystem();
		public static readonly bool FastDynamicReconnect = ProductFeaturesLazy.Value.PCB().FastDynamicReconnect();
		public static readonly bool Selection3DBodiesWithColor = ProductFeaturesLazy.Value.PCB().Selection3DBodiesWithColor();
		public static readonly bool AllowRepourDependentPoly = ProductFeaturesLazy.Value.PCB().AllowRepourDependentPoly();
		public static readonly bool UseOGLTessForTriangulation = ProductFeaturesLazy.Value.PCB().UseOGLTessForTriangulation();
		public static readonly bool GerberSpeedUpPolygonProcessing = ProductFeaturesLazy.Value.PCB().GerberSpeedUpPolygonProcessing();
		public static readonly bool PrimitiveParams = ProductFeaturesLazy.Value.PCB().PrimitiveParams();
		public static readonly bool PrimitiveParamsEditable = ProductFeaturesLazy.Value.PCB().PrimitiveParamsEditable();
		public static readonly bool UseRulesDocument = ProductFeaturesLazy.Value.PCB().UseRulesDocument();
		public static readonly bool HeadsUpDisplay = ProductFeaturesLazy.Value.PCB().HeadsUpDisplay();
		public static readonly bool FindSimilarObjects = ProductFeaturesLazy.Value.PCB().FindSimilarObjects();
		public static readonly bool SeparateSolderMaskExpansion = ProductFeaturesLazy.Value.PCB().SeparateSolderMaskExpansion();
		public static readonly bool BoardPlanningMode = ProductFeaturesLazy.Value.PCB().BoardPlanningMode();
		public static readonly bool PolarGrid = ProductFeaturesLazy.Value.PCB().PolarGrid();
		public static readonly bool GridManager = ProductFeaturesLazy.Value.PCB().GridManager();
		public static readonly bool DefaultDotsGrid = ProductFeaturesLazy.Value.PCB().DefaultDotsGrid();
		public static readonly bool PcbListPanel = ProductFeaturesLazy.Value.PCB().PcbListPanel();
		public static readonly bool Pcb3dMovie = ProductFeaturesLazy.Value.PCB().Pcb3dMovie();
		public static readonly bool PadViaTemplates = ProductFeaturesLazy.Value.PCB().PadViaTemplates();
		public static readonly bool PolygonAutoNaming = ProductFeaturesLazy.Value.PCB().PolygonAutoNaming();
		public static readonly bool PadPinPkgLength = ProductFeaturesLazy.Value.PCB().PadPinPkgLength();
		public static readonly bool PadElectricalType = ProductFeaturesLazy.Value.PCB().PadElectricalType();
		public static readonly bool MechanicalLayerTypes = ProductFeaturesLazy.Value.PCB().MechanicalLayerTypes();
		public static readonly bool ObjectsTransparencyConfig = ProductFeaturesLazy.Value.PCB().ObjectsTransparencyConfig();
		public static readonly bool OldStylePCBFilter = ProductFeaturesLazy.Value.PCB().OldStylePCBFilter();
		public static readonly bool TimeBasedLengthTuning = ProductFeaturesLazy.Value.PCB().TimeBasedLengthTuning();
		/// <summary>
		/// Holds an enum value rather than a bool. The provider's result is stored as is with no
		/// validation, so any numeric value of TMechLayerCount_Limit is accepted, including one the
		/// enum does not name, and it stays fixed for the process.
		/// </summary>
		public static readonly RT_ProductFeatures.Types.TMechLayerCount_Limit MechLayerCount_Limit = ProductFeaturesLazy.Value.PCB().MechLayerCount_Limit();
		public static readonly bool CartesianGridSettingsSection = ProductFeaturesLazy.Value.PCB().CartesianGridSettingsSection();
		public static readonly bool PadViaFullStack = ProductFeaturesLazy.Value.PCB().PadViaFullStack();
		public static readonly bool KeepoutRestrictions = ProductFeaturesLazy.Value.PCB().KeepoutRestrictions();
		public static readonly bool NewStyleDistanceMeasurements = ProductFeaturesLazy.Value.PCB().NewStyleDistanceMeasurements();
		public static readonly bool PcbRooms = ProductFeaturesLazy.Value.PCB().PcbRooms();
		public static readonly bool ChamferedPath = ProductFeaturesLazy.Value.PCB().ChamferedPath();
		public static readonly bool ParasolidModels = ProductFeaturesLazy.Value.PCB().ParasolidModels();
		public static readonly bool SolidworksModels = ProductFeaturesLazy.Value.PCB().SolidworksModels();
		public static readonly bool PolygonManager = ProductFeaturesLazy.Value.PCB().PolygonManager();
		public static readonly bool LengthTuning = ProductFeaturesLazy.Value.PCB().LengthTuning();
		public static readonly bool ViaStitching = ProductFeaturesLazy.Value.PCB().ViaStitching();
		public static readonly bool ViaShielding = ProductFeaturesLazy.Value.PCB().ViaShielding();
		public static readonly bool MultiDrag = ProductFeaturesLazy.Value.PCB().MultiDrag();
		public static readonly bool RemoveUnusedPadShapes = ProductFeaturesLazy.Value.PCB().RemoveUnusedPadShapes();
		public static readonly bool Teardrops = ProductFeaturesLazy.Value.PCB().Teardrops();
		public static readonly bool PadViaThermalConnection = ProductFeaturesLazy.Value.PCB().PadViaThermalConnection();
		public static readonly bool EmbeddedComponents = ProductFeaturesLazy.Value.PCB().EmbeddedComponents();
		public static readonly bool Unions = ProductFeaturesLazy.Value.PCB().Unions();
		public static readonly bool AdvancedPolygonTools = ProductFeaturesLazy.Value.PCB().AdvancedPolygonTools();
		public static readonly bool BatchPCBLibCreate = ProductFeaturesLazy.Value.PCB().BatchPCBLibCreate();
		public static readonly bool DynamicReconnectAlign = ProductFeaturesLazy.Value.PCB().DynamicReconnectAlign();
		public static readonly bool DynamicReconnectComponentPushing = ProductFeaturesLazy.Value.PCB().DynamicReconnectComponentPushing();
		public static readonly bool CopperArea = ProductFeaturesLazy.Value.PCB().CopperArea();
		public static readonly bool Coordinates = ProductFeaturesLazy.Value.PCB().Coordinates();
		public static readonly bool RuleWizard = ProductFeaturesLazy.Value.PCB().RuleWizard();
		public static readonly bool AdvancedPolygonVertexEditing = ProductFeaturesLazy.Value.PCB().AdvancedPolygonVertexEditing();
		public static readonly bool LiveHighlightingRequiresShiftKey = ProductFeaturesLazy.Value.PCB().LiveHighlightingRequiresShiftKey();
		public static readonly bool Managed3DModels = ProductFeaturesLazy.Value.PCB().Managed3DModels();
		public static readonly bool CanToggleUseAmbiguityMenu = ProductFeaturesLazy.Value.PCB().CanToggleUseAmbiguityMenu();
		public static readonly bool ClassicLayerSorting = ProductFeaturesLazy.Value.PCB().ClassicLayerSorting();
		public static readonly bool ExtendedHoleTypes = ProductFeaturesLazy.Value.PCB().ExtendedHoleTypes();
		public static readonly bool ComponentLockPrimitives = ProductFeaturesLazy.Value.PCB().ComponentLockPrimitives();
		public static readonly bool UseIncrementalNetBuild = ProductFeaturesLazy.Value.PCB().UseIncrementalNetBuild();
		public static readonly bool RebuildNetsAfterLoad = ProductFeaturesLazy.Value.PCB().RebuildNetsAfterLoad();
		public static readonly bool ParallelGerber = ProductFeaturesLazy.Value.PCB().ParallelGerber();
		public static readonly bool ParallelODB = ProductFeaturesLazy.Value.PCB().ParallelODB();
		/// <summary>
		/// An int read once when PCB initializes. No range is enforced here, so zero or a negative
		/// value reaches every caller unchanged. Any bounds check must happen where the value is
		/// used.
		/// </summary>
		public static readonly int UndoStackSize = ProductFeaturesLazy.Value.PCB().UndoStackSize();
		public static readonly bool LiveDrillTable = ProductFeaturesLazy.Value.PCB().LiveDrillTable();
		public static readonly bool ComponentDragShowAverageHelper = ProductFeaturesLazy.Value.PCB().ComponentDragShowAverageHelper();
		/// <summary>
		/// Like UndoStackSize, an int stored exactly as the provider returns it. This class applies
		/// no minimum or maximum, and the value cannot change after initialization even if the
		/// provider's answer later would.
		/// </summary>
		public static readonly int ComponentDragConnectionLimit = ProductFeaturesLazy.Value.PCB().ComponentDragConnectionLimit();
		public static readonly bool ComponentDragEnableDynamicReroute = ProductFeaturesLazy.Value.PCB().ComponentDragEnableDynamicReroute();
		public static readonly bool ValidateModelWhenMeshing = ProductFeaturesLazy.Value.PCB().ValidateModelWhenMeshing();
		public static readonly bool UseMesh2dTriangulation = ProductFeaturesLazy.Value.PCB().UseMesh2dTriangulation();
		public static readonly bool UseEngineX = ProductFeaturesLazy.Value.PCB().UseEngineX();
		public static readonly bool UseEngineX_RuleSystem = ProductFeaturesLazy.Value.PCB().UseEngineX_RuleSystem();
		public static readonly bool UseEngineX_Instancing = ProductFeaturesLazy.Value.PCB().UseEngineX_Instancing();
		public static readonly bool UseEngineX_ExpressionEngine = ProductFeaturesLazy.Value.PCB().UseEngineX_ExpressionEngine();
		public static readonly bool UseEngineX_ClearanceRule = ProductFeaturesLazy.Value.PCB().UseEngineX_ClearanceRule();
		public static readonly bool UseEngineX_LayerSets = ProductFeaturesLazy.Value.PCB().UseEngineX_LayerSets();
		public static readonly bool ModernBoardStackGenerator = ProductFeaturesLazy.Value.PCB().ModernBoardStackGenerator();
		public static readonly bool RigidFlex20Enabled = ProductFeaturesLazy.Value.PCB().RigidFlex20Enabled();
		public static readonly bool LSM20Enabled = ProductFeaturesLazy.Value.PCB().LSM20Enabled();
		public static readonly bool RigidFlexAdditionalLayers = ProductFeaturesLazy.Value.PCB().RigidFlexAdditionalLayers();
		public static readonly bool OldMultilayerBehavior = ProductFeaturesLazy.Value.PCB().OldMultilayerBehavior();
		public static readonly bool DirectX11 = ProductFeaturesLazy.Value.PCB().DirectX11();
		public static readonly bool GraphiteView = ProductFeaturesLazy.Value.PCB().GraphiteView();
		public static readonly bool DRC_PerformanceMetrics = ProductFeaturesLazy.Value.PCB().DRC_PerformanceMetrics();
		public static readonly bool PolygonSameNetClearance = ProductFeaturesLazy.Value.PCB().PolygonSameNetClearance();
		public static readonly bool Pad_NoPasteMask = ProductFeaturesLazy.Value.PCB().Pad_NoPasteMask();
		public static readonly bool Pad_PasteMask_ShowIn3D = ProductFeaturesLazy.Value.PCB().Pad_PasteMask_ShowIn3D();
		public static readonly bool Pad_PasteMask_Percentage = ProductFeaturesLazy.Value.PCB().Pad_PasteMask_Percentage();
		public static readonly bool IPC4761Support = ProductFeaturesLazy.Value.PCB().IPC4761Support();
		public static readonly bool Pad_PasteMask_OutputForVariants = ProductFeaturesLazy.Value.PCB().Pad_PasteMask_OutputForVariants();
		public static readonly bool Pad_CustomShape = ProductFeaturesLazy.Value.PCB().Pad_CustomShape();
		public static readonly bool Pad_CustomShapeSnapPoints = ProductFeaturesLazy.Value.PCB().Pad_CustomShapeSnapPoints();
		public static readonly bool Pad_CustomShape_RectanglesCorners = ProductFeaturesLazy.Value.PCB().Pad_CustomShape_RectanglesCorners();
		public static readonly bool Pad_CustomShape_CornerRadiusAbsolute = ProductFeaturesLazy.Value.PCB().Pad_CustomShape_CornerRadiusAbsolute();
		public static readonly bool Pad_CustomShape_Donut = ProductFeaturesLazy.Value.PCB().Pad_CustomShape_Donut();
		public static readonly bool Pad_CustomPasteMask = ProductFeaturesLazy.Value.PCB().Pad_CustomPasteMask();
		/// <summary>
		/// Stores the provider's THealthCheckMonitor_Mode value unchanged. Unlike the bool flags
		/// around it, this can carry more than two states, so callers compare against enum members
		/// rather than testing truth.
		/// </summary>
		public static readonly RT_ProductFeatures.Types.THealthCheckMonitor_Mode HealthCheckMonitor = ProductFeaturesLazy.Value.PCB().HealthCheckMonitor();
		public static readonly bool CacheRegionTriangulation = ProductFeaturesLazy.Value.PCB().CacheRegionTriangulation();
		public static readonly bool PCBPrintNotFittedComponents = ProductFeaturesLazy.Value.PCB().PCBPrintNotFittedComponents();
		public static readonly bool QRCodes = ProductFeaturesLazy.Value.PCB().QRCodes();
		public static readonly bool CopyPasteNetsPriority = ProductFeaturesLazy.Value.PCB().CopyPasteNetsPriority();
		public static readonly bool ComponentModifiedToOutputs = ProductFeaturesLazy.Value.PCB().ComponentModifiedToOutputs();
		public static readonly bool MergePanelAvailable = ProductFeaturesLazy.Value.PCB().MergePanelAvailable();
		public static readonly bool ImprovedMergePanel = ProductFeaturesLazy.Value.PCB().ImprovedMergePanel();
		public static readonly bool ComponentMirroredFootprint = ProductFeaturesLazy.Value.PCB().ComponentMirroredFootprint();
		public static readonly bool Wirebonds = ProductFeaturesLazy.Value.PCB().Wirebonds();
		public static readonly bool WirebondsImprovement = ProductFeaturesLazy.Value.PCB().WirebondsImprovement();
		public static readonly bool ViaInstancing = ProductFeaturesLazy.Value.PCB().ViaInstancing();
		public static readonly bool UseArcGeometry = ProductFeaturesLazy.Value.PCB().UseArcGeometry();
		public static readonly bool SupportAllExpressions = ProductFeaturesLazy.Value.PCB().SupportAllExpressions();
		public static readonly bool SolderMaskZeroExpansion = ProductFeaturesLazy.Value.PCB().SolderMaskZeroExpansion();
		public static readonly bool AdvancedViaFencing = ProductFeaturesLazy.Value.PCB().AdvancedViaFencing();
		/// <summary>
		/// A plain int, not one of the RT_ProductFeatures enum types used for MechLayerCount_Limit
		/// and ComponentSelection. Whatever number the provider returns is kept without mapping or
		/// checks.
		/// </summary>
		public static readonly int ModelsShowMode = ProductFeaturesLazy.Value.PCB().ModelsShowMode();
		/// <summary>
		/// Enum-typed snapshot of PCB().ComponentSelection(). It is captured during the same PCB
		/// initializer pass as every other field here, so it reflects the provider's state at that
		/// moment only.
		/// </summary>
		public static readonly RT_ProductFeatures.Types.TPCBComponentSelection ComponentSelection = ProductFeaturesLazy.Value.PCB().ComponentSelection();
		public static readonly bool ComponentAutoplacer = ProductFeaturesLazy.Value.PCB().ComponentAutoplacer();
		public static readonly bool ComponentAutoplacer_RunAfterECO = ProductFeaturesLazy.Value.PCB().ComponentAutoplacer_RunAfterECO();
		/// <summary>
		/// An int taken straight from the provider. Zero and negative values pass through, because
		/// nothing in this class clamps or converts it.
		/// </summary>
		public static readonly int ReturnPathIgnoreArea = ProductFeaturesLazy.Value.PCB().ReturnPathIgnoreArea();
		public static readonly bool UpdateQueryOnPolygonNameChange = ProductFeaturesLazy.Value.PCB().UpdateQueryOnPolygonNameChange();
		public static readonly bool UpdateQueryOnComponentDesignatorChange = ProductFeaturesLazy.Value.PCB().UpdateQueryOnComponentDesignatorChange();
		public static readonly bool ViaDelayCalculation = ProductFeaturesLazy.Value.PCB().ViaDelayCalculation();
		public static readonly bool SplitPlanePouring = ProductFeaturesLazy.Value.PCB().SplitPlanePouring();
		public static readonly bool ViaPadsOnInternalPlanes = ProductFeaturesLazy.Value.PCB().ViaPadsOnInternalPlanes();
		public static readonly bool OptimizationCommitChanges = ProductFeaturesLazy.Value.PCB().OptimizationCommitChanges();
		/// <summary>
		/// Another int kept exactly as returned. As with the other numeric settings in PCB, any
		/// interpretation or limit belongs to the code that reads it.
		/// </summary>
		public static readonly int MultiselectionDragThreshold = ProductFeaturesLazy.Value.PCB().MultiselectionDragThreshold();
		public static readonly bool OptimizeComponentRotation = ProductFeaturesLazy.Value.PCB().OptimizeComponentRotation();
		public static readonly bool ComponentAnyLayerPlacement = ProductFeaturesLazy.Value.PCB().ComponentAnyLayerPlacement();
		public static readonly bool CustomMechanicalLayerNames = ProductFeaturesLazy.Value.PCB().CustomMechanicalLayerNames();
		private static readonly int[] MechanicalLayerName_cMechLayerCount = new int[]{0, 16, 32}; 
		public static readonly bool UseCounterHoles = ProductFeaturesLazy.Value.PCB().UseCounterHoles();
		public static readonly bool PreventSelfIntersections = ProductFeaturesLazy.Value.PCB().PreventSelfIntersections();
		public static readonly bool IncreasedSignalLayers = ProductFeaturesLazy.Value.PCB().IncreasedSignalLayers();
		public static readonly bool CustomThermalRelief = ProductFeaturesLazy.Value.PCB().CustomThermalRelief();
		public static readonly bool FootprintParameters = ProductFeaturesLazy.Value.PCB().FootprintParameters();
		public static readonly bool PCBSilkScreenPreparation = ProductFeaturesLazy.Value.PCB().PCBSilkScreenPreparation();
		public static readonly bool PCBLayoutReplication = ProductFeaturesLazy.Value.PCB().PCBLayoutReplication();
		public static readonly bool SectionView = ProductFeaturesLazy.Value.PCB().SectionView();
		public static readonly bool TextTTFontSaving = ProductFeaturesLazy.Value.PCB().TextTTFontSaving();
		public static readonly bool TextTTFontSettingHide = ProductFeaturesLazy.Value.PCB().TextTTFontSettingHide();
		public static readonly bool SingleLayer = ProductFeaturesLazy.Value.PCB().SingleLayer();
		/// <summary>
		/// An int read once, like the other numeric fields, and held unchanged for the rest of the
		/// process.
		/// </summary>
		public static readonly int SimbeorVersion = ProductFeaturesLazy.Value.PCB().SimbeorVersion();
		/// <summary>
		/// Last of PCB's own fields. Reading it does not run the initializers of the nested classes
		/// below, which start only when one of their own fields is touched.
		/// </summary>
		public static readonly bool ExternalLoader = ProductFeaturesLazy.Value.PCB().ExternalLoader();
	
		/// <summary>
		/// Field names here gain a Text prefix on the provider side; for example, DefaultValue
		/// reads PCB().TextDefaultValue(). This class initializes separately from PCB, so its four
		/// getters run on its own first access.
		/// </summary>
		public static class Text
		{
			/// <summary>
			/// The only string-typed feature here. It is stored exactly as the provider returns it:
			/// no default is substituted and null is not replaced.
			/// </summary>
			public static readonly string DefaultValue = ProductFeaturesLazy.Value.PCB().TextDefaultValue();
			public static readonly bool MultilineSupport = ProductFeaturesLazy.Value.PCB().TextMultilineSupport();
			public static readonly bool BarCodeSupport = ProductFeaturesLazy.Value.PCB().TextBarCodeSupport();
			public static readonly bool SpecialStrings = ProductFeaturesLazy.Value.PCB().TextSpecialStrings();
		}
		
		/// <summary>
		/// Maps each field to a Multithreading-prefixed getter; for example, ParallelDRC reads
		/// PCB().MultithreadingParallelDRC(). All six values are read together on the first access
		/// to any of them.
		/// </summary>
		public static class Multithreading
		{
			public static readonly bool ParallelOnlineDRC = ProductFeaturesLazy.Value.PCB().MultithreadingParallelOnlineDRC();
			public static readonly bool BackgroundOnlineDRC = ProductFeaturesLazy.Value.PCB().MultithreadingBackgroundOnlineDRC();
			public static readonly bool MultiThreadedIterator = ProductFeaturesLazy.Value.PCB().MultithreadingMultiThreadedIterator();
			public static readonly bool MultithreadPolygonPourByLayer = ProductFeaturesLazy.Value.PCB().MultithreadingMultithreadPolygonPourByLayer();
			public static readonly bool ParallelDRC = ProductFeaturesLazy.Value.PCB().MultithreadingParallelDRC();
			/// <summary>
			/// An int among bools, so it holds a count-like setting rather than an on/off switch.
			/// No lower bound is applied, so zero or a negative value is kept as returned.
			/// </summary>
			public static readonly int MeshingConcurrency = ProductFeaturesLazy.Value.PCB().MultithreadingMeshingConcurrency();
		}
		
		/// <summary>
		/// Getters carry a Performance prefix; for example, NetDelayCache reads
		/// PCB().PerformanceNetDelayCache(). The three values are captured once when this class
		/// first initializes.
		/// </summary>
		public static class Performance
		{
			public static readonly bool OptimizationLoadingPadViaLinks = ProductFeaturesLazy.Value.PCB().PerformanceOptimizationLoadingPadViaLinks();
			public static readonly bool LiveDrillSymbols = ProductFeaturesLazy.Value.PCB().PerformanceLiveDrillSymbols();
			public static readonly bool NetDelayCache = ProductFeaturesLazy.Value.PCB().PerformanceNetDelayCache();
		}
		
		/// <summary>
		/// Holds a single flag, read from PCB().Animation2DFlipBoard() on first access to this
		/// class.
		/// </summary>
		public static class Animation2D
		{
			public static readonly bool FlipBoard = ProductFeaturesLazy.Value.PCB().Animation2DFlipBoard();
		}
		
		/// <summary>
		/// Getters carry a TraceTuning prefix; for example, Push reads PCB().TraceTuningPush().
		/// Five of the six fields are bools and one is an int.
		/// </summary>
		public static class TraceTuning
		{
			public static readonly bool UseExternal = ProductFeaturesLazy.Value.PCB().TraceTuningUseExternal();
			public static readonly bool DisableFilling = ProductFeaturesLazy.Value.PCB().TraceTuningDisableFilling();
			public static readonly bool Push = ProductFeaturesLazy.Value.PCB().TraceTuningPush();
			public static readonly bool AutoTuning = ProductFeaturesLazy.Value.PCB().TraceTuningAutoTuning();
			/// <summary>
			/// Declared int, not bool, though its neighbours are flags. A caller testing it must
			/// compare numbers, and any value the provider returns is kept.
			/// </summary>
			public static readonly int AutoTuningFreeForm = ProductFeaturesLazy.Value.PCB().TraceTuningAutoTuningFreeForm();
			public static readonly bool InteractivePhaseTuning = ProductFeaturesLazy.Value.PCB().TraceTuningInteractivePhaseTuning();
		}
		
		/// <summary>
		/// Each field reads a Rules-prefixed getter; for example, Clearance reads
		/// PCB().RulesClearance(). Touching any one rule flag runs this class's initializer, which
		/// calls every getter listed here in order. A throw from any of them makes every field in
		/// Rules unreadable for the process. Rules.Width is a separate class and is not read by
		/// this pass.
		/// </summary>
		public static class Rules
		{
			/// <summary>
			/// First getter the Rules initializer calls. The remaining rule flags follow in the
			/// exact order written below.
			/// </summary>
			public static readonly bool Clearance = ProductFeaturesLazy.Value.PCB().RulesClearance();
			public static readonly bool ClearanceAdvanced = ProductFeaturesLazy.Value.PCB().RulesClearanceAdvanced();
			public static readonly bool ParallelSegment = ProductFeaturesLazy.Value.PCB().RulesParallelSegment();
			public static readonly bool MaxMinWidth = ProductFeaturesLazy.Value.PCB().RulesMaxMinWidth();
			public static readonly bool UseImpedanceProfile = ProductFeaturesLazy.Value.PCB().RulesUseImpedanceProfile();
			public static readonly bool MaxMinLength = ProductFeaturesLazy.Value.PCB().RulesMaxMinLength();
			public static readonly bool MatchedLengths = ProductFeaturesLazy.Value.PCB().RulesMatchedLengths();
			public static readonly bool DaisyChainStubLength = ProductFeaturesLazy.Value.PCB().RulesDaisyChainStubLength();
			public static readonly bool PowerPlaneConnectStyle = ProductFeaturesLazy.Value.PCB().RulesPowerPlaneConnectStyle();
			public static readonly bool PowerPlaneConnectStyleSimple = ProductFeaturesLazy.Value.PCB().RulesPowerPlaneConnectStyleSimple();
			public static readonly bool RoutingTopology = ProductFeaturesLazy.Value.PCB().RulesRoutingTopology();
			public static readonly bool RoutingPriority = ProductFeaturesLazy.Value.PCB().RulesRoutingPriority();
			public static readonly bool RoutingLayers = ProductFeaturesLazy.Value.PCB().RulesRoutingLayers();
			public static readonly bool RoutingCornerStyle = ProductFeaturesLazy.Value.PCB().RulesRoutingCornerStyle();
			public static readonly bool RoutingViaStyle = ProductFeaturesLazy.Value.PCB().RulesRoutingViaStyle();
			public static readonly bool PowerPlaneClearance = ProductFeaturesLazy.Value.PCB().RulesPowerPlaneClearance();
			public static readonly bool SolderMaskExpansion = ProductFeaturesLazy.Value.PCB().RulesSolderMaskExpansion();
			public static readonly bool SolderMaskExpansionFromHoleEdge = ProductFeaturesLazy.Value.PCB().RulesSolderMaskExpansionFromHoleEdge();
			public static readonly bool PasteMaskExpansion = ProductFeaturesLazy.Value.PCB().RulesPasteMaskExpansion();
			public static readonly bool ShortCircuit = ProductFeaturesLazy.Value.PCB().RulesShortCircuit();
			public static readonly bool BrokenNets = ProductFeaturesLazy.Value.PCB().RulesBrokenNets();
			public static readonly bool BrokenNetsIncomplete = ProductFeaturesLazy.Value.PCB().RulesBrokenNetsIncomplete();
			public static readonly bool ViasUnderSMD = ProductFeaturesLazy.Value.PCB().RulesViasUnderSMD();
			public static readonly bool MaximumViaCount = ProductFeaturesLazy.Value.PCB().RulesMaximumViaCount();
			public static readonly bool MinimumAnnularRing = ProductFeaturesLazy.Value.PCB().RulesMinimumAnnularRing();
			public static readonly bool PolygonConnectStyle = ProductFeaturesLazy.Value.PCB().RulesPolygonConnectStyle();
			public static readonly bool AcuteAngle = ProductFeaturesLazy.Value.PCB().RulesAcuteAngle();
			public static readonly bool ConfinementConstraint = ProductFeaturesLazy.Value.PCB().RulesConfinementConstraint();
			public static readonly bool SMDToCorner = ProductFeaturesLazy.Value.PCB().RulesSMDToCorner();
			public static readonly bool ComponentClearance = ProductFeaturesLazy.Value.PCB().RulesComponentClearance();
			public static readonly bool ComponentRotations = ProductFeaturesLazy.Value.PCB().RulesComponentRotations();
			public static readonly bool PermittedLayers = ProductFeaturesLazy.Value.PCB().RulesPermittedLayers();
			public static readonly bool NetsToIgnore = ProductFeaturesLazy.Value.PCB().RulesNetsToIgnore();
			public static readonly bool SignalStimulus = ProductFeaturesLazy.Value.PCB().RulesSignalStimulus();
			public static readonly bool Overshoot_FallingEdge = ProductFeaturesLazy.Value.PCB().RulesOvershoot_FallingEdge();
			public static readonly bool Overshoot_RisingEdge = ProductFeaturesLazy.Value.PCB().RulesOvershoot_RisingEdge();
			public static readonly bool Undershoot_FallingEdge = ProductFeaturesLazy.Value.PCB().RulesUndershoot_FallingEdge();
			public static readonly bool Undershoot_RisingEdge = ProductFeaturesLazy.Value.PCB().RulesUndershoot_RisingEdge();
			public static readonly bool MaxMinImpedance = ProductFeaturesLazy.Value.PCB().RulesMaxMinImpedance();
			public static readonly bool SignalTopValue = ProductFeaturesLazy.Value.PCB().RulesSignalTopValue();
			public static readonly bool SignalBaseValue = ProductFeaturesLazy.Value.PCB().RulesSignalBaseValue();
			public static readonly bool FlightTime_RisingEdge = ProductFeaturesLazy.Value.PCB().RulesFlightTime_RisingEdge();
			public static readonly bool FlightTime_FallingEdge = ProductFeaturesLazy.Value.PCB().RulesFlightTime_FallingEdge();
			public static readonly bool LayerStack = ProductFeaturesLazy.Value.PCB().RulesLayerStack();
			public static readonly bool MaxSlope_RisingEdge = ProductFeaturesLazy.Value.PCB().RulesMaxSlope_RisingEdge();
			public static readonly bool MaxSlope_FallingEdge = ProductFeaturesLazy.Value.PCB().RulesMaxSlope_FallingEdge();
			public static readonly bool SupplyNets = ProductFeaturesLazy.Value.PCB().RulesSupplyNets();
			public static readonly bool MaxMinHoleSize = ProductFeaturesLazy.Value.PCB().RulesMaxMinHoleSize();
			public static readonly bool TestPointStyle = ProductFeaturesLazy.Value.PCB().RulesTestPointStyle();
			public static readonly bool TestPointUsage = ProductFeaturesLazy.Value.PCB().RulesTestPointUsage();
			public static readonly bool UnconnectedPin = ProductFeaturesLazy.Value.PCB().RulesUnconnectedPin();
			public static readonly bool SMDToPlane = ProductFeaturesLazy.Value.PCB().RulesSMDToPlane();
			public static readonly bool SMDNeckDown = ProductFeaturesLazy.Value.PCB().RulesSMDNeckDown();
			public static readonly bool LayerPair = ProductFeaturesLazy.Value.PCB().RulesLayerPair();
			public static readonly bool FanoutControl = ProductFeaturesLazy.Value.PCB().RulesFanoutControl();
			public static readonly bool MaxMinHeight = ProductFeaturesLazy.Value.PCB().RulesMaxMinHeight();
			public static readonly bool DifferentialPairsRouting = ProductFeaturesLazy.Value.PCB().RulesDifferentialPairsRouting();
			public static readonly bool HoleToHoleClearance = ProductFeaturesLazy.Value.PCB().RulesHoleToHoleClearance();
			public static readonly bool MinimumSolderMaskSliver = ProductFeaturesLazy.Value.PCB().RulesMinimumSolderMaskSliver();
			public static readonly bool SilkToSolderMaskClearance = ProductFeaturesLazy.Value.PCB().RulesSilkToSolderMaskClearance();
			public static readonly bool SilkToSilkClearance = ProductFeaturesLazy.Value.PCB().RulesSilkToSilkClearance();
			public static readonly bool NetAntennae = ProductFeaturesLazy.Value.PCB().RulesNetAntennae();
			public static readonly bool AssyTestPointStyle = ProductFeaturesLazy.Value.PCB().RulesAssyTestPointStyle();
			public static readonly bool AssyTestPointUsage = ProductFeaturesLazy.Value.PCB().RulesAssyTestPointUsage();
			public static readonly bool SMDPADEntry = ProductFeaturesLazy.Value.PCB().RulesSMDPADEntry();
			/// <summary>
			/// A bool field that happens to be named None. It reads PCB().RulesNone() like its
			/// neighbours and is not an enum member or a sentinel value.
			/// </summary>
			public static readonly bool None = ProductFeaturesLazy.Value.PCB().RulesNone();
			public static readonly bool ModifiedPolygon = ProductFeaturesLazy.Value.PCB().RulesModifiedPolygon();
			public static readonly bool BoardOutlineClearance = ProductFeaturesLazy.Value.PCB().RulesBoardOutlineClearance();
			public static readonly bool BackDrilling = ProductFeaturesLazy.Value.PCB().RulesBackDrilling();
			public static readonly bool Creepage = ProductFeaturesLazy.Value.PCB().RulesCreepage();
			public static readonly bool ReturnPath = ProductFeaturesLazy.Value.PCB().RulesReturnPath();
			public static readonly bool UseTestQueries = ProductFeaturesLazy.Value.PCB().RulesUseTestQueries();
			public static readonly bool RelativeTarget = ProductFeaturesLazy.Value.PCB().RulesRelativeTarget();
			public static readonly bool MinimumAnnularRingConnected = ProductFeaturesLazy.Value.PCB().RulesMinimumAnnularRingConnected();
			public static readonly bool ClearanceGapByLayer = ProductFeaturesLazy.Value.PCB().RulesClearanceGapByLayer();
			public static readonly bool ClearanceHole = ProductFeaturesLazy.Value.PCB().RulesClearanceHole();
			public static readonly bool CheckReturnPathVia = ProductFeaturesLazy.Value.PCB().RulesCheckReturnPathVia();
			public static readonly bool ReturnPathViaDetection = ProductFeaturesLazy.Value.PCB().RulesReturnPathViaDetection();
			public static readonly bool CheckRoutingTopology = ProductFeaturesLazy.Value.PCB().RulesCheckRoutingTopology();
			public static readonly bool NeckDown = ProductFeaturesLazy.Value.PCB().RulesNeckDown();
			public static readonly bool DiffpairPhaseMatching = ProductFeaturesLazy.Value.PCB().RulesDiffpairPhaseMatching();
			/// <summary>
			/// Last plain field of Rules. Its value is set only after every getter above it has
			/// returned without throwing.
			/// </summary>
			public static readonly bool ZAxisClearanceRule = ProductFeaturesLazy.Value.PCB().RulesZAxisClearanceRule();
			
			/// <summary>
			/// Nested two levels deep, so the getter name joins both prefixes:
			/// CopperLoopsCalculation reads PCB().RulesWidthCopperLoopsCalculation(). Its
			/// initializer is independent of Rules', so this field can be read even if the Rules
			/// initializer failed.
			/// </summary>
			public static class Width
			{
				public static readonly bool CopperLoopsCalculation = ProductFeaturesLazy.Value.PCB().RulesWidthCopperLoopsCalculation();
			}
		}
		
		/// <summary>
		/// Getters carry a DRC prefix; for example, RealtimeUpdate reads PCB().DRCRealtimeUpdate().
		/// DeadCopper below initializes on its own.
		/// </summary>
		public static class DRC
		{
			public static readonly bool RealtimeUpdate = ProductFeaturesLazy.Value.PCB().DRCRealtimeUpdate();
			public static readonly bool OnlineOptimization = ProductFeaturesLazy.Value.PCB().DRCOnlineOptimization();
			
			/// <summary>
			/// Getter names combine both levels, as in DRCDeadCopperInNet. The two fields here have
			/// different types.
			/// </summary>
			public static class DeadCopper
			{
				/// <summary>
				/// An int while InNet is a bool, so the two dead-copper settings are read and
				/// compared differently by callers. The int is stored unchanged.
				/// </summary>
				public static readonly int NoNet = ProductFeaturesLazy.Value.PCB().DRCDeadCopperNoNet();
				public static readonly bool InNet = ProductFeaturesLazy.Value.PCB().DRCDeadCopperInNet();
			}
		}
		
		/// <summary>
		/// Each flag reads a ScopeKinds-prefixed getter; for example, Net reads
		/// PCB().ScopeKindsNet(). The whole list is evaluated on the first access to any scope
		/// kind, and a throw from any getter leaves the entire class unusable.
		/// </summary>
		public static class ScopeKinds
		{
			public static readonly bool Board = ProductFeaturesLazy.Value.PCB().ScopeKindsBoard();
			public static readonly bool LayerClass = ProductFeaturesLazy.Value.PCB().ScopeKindsLayerClass();
			public static readonly bool Layer = ProductFeaturesLazy.Value.PCB().ScopeKindsLayer();
			public static readonly bool ObjectKind = ProductFeaturesLazy.Value.PCB().ScopeKindsObjectKind();
			public static readonly bool Footprint = ProductFeaturesLazy.Value.PCB().ScopeKindsFootprint();
			public static readonly bool ComponentClass = ProductFeaturesLazy.Value.PCB().ScopeKindsComponentClass();
			public static readonly bool Component = ProductFeaturesLazy.Value.PCB().ScopeKindsComponent();
			public static readonly bool NetClass = ProductFeaturesLazy.Value.PCB().ScopeKindsNetClass();
			public static readonly bool Net = ProductFeaturesLazy.Value.PCB().ScopeKindsNet();
			public static readonly bool FromToClass = ProductFeaturesLazy.Value.PCB().ScopeKindsFromToClass();
			public static readonly bool FromTo = ProductFeaturesLazy.Value.PCB().ScopeKindsFromTo();
			public static readonly bool PadClass = ProductFeaturesLazy.Value.PCB().ScopeKindsPadClass();
			public static readonly bool PadSpec = ProductFeaturesLazy.Value.PCB().ScopeKindsPadSpec();
			public static readonly bool ViaSpec = ProductFeaturesLazy.Value.PCB().ScopeKindsViaSpec();
			public static readonly bool FootprintPad = ProductFeaturesLazy.Value.PCB().ScopeKindsFootprintPad();
			public static readonly bool Pad = ProductFeaturesLazy.Value.PCB().ScopeKindsPad();
			public static readonly bool Region = ProductFeaturesLazy.Value.PCB().ScopeKindsRegion();
			public static readonly bool SignalClass = ProductFeaturesLazy.Value.PCB().ScopeKindsSignalClass();
			public static readonly bool LayerStackRegion = ProductFeaturesLazy.Value.PCB().ScopeKindsLayerStackRegion();
			public static readonly bool DiffPair = ProductFeaturesLazy.Value.PCB().ScopeKindsDiffPair();
			public static readonly bool DiffPairClass = ProductFeaturesLazy.Value.PCB().ScopeKindsDiffPairClass();
			public static readonly bool Package = ProductFeaturesLazy.Value.PCB().ScopeKindsPackage();
			public static readonly bool DrillPair = ProductFeaturesLazy.Value.PCB().ScopeKindsDrillPair();
			public static readonly bool InPolygon = ProductFeaturesLazy.Value.PCB().ScopeKindsInPolygon();
			public static readonly bool PadType = ProductFeaturesLazy.Value.PCB().ScopeKindsPadType();
			public static readonly bool WithinRoom = ProductFeaturesLazy.Value.PCB().ScopeKindsWithinRoom();
			public static readonly bool NetAndLayer = ProductFeaturesLazy.Value.PCB().ScopeKindsNetAndLayer();
			public static readonly bool NetAndFootPrint = ProductFeaturesLazy.Value.PCB().ScopeKindsNetAndFootPrint();
			public static readonly bool LayerAndDiffPairClass = ProductFeaturesLazy.Value.PCB().ScopeKindsLayerAndDiffPairClass();
			public static readonly bool PackageAndComponentClass = ProductFeaturesLazy.Value.PCB().ScopeKindsPackageAndComponentClass();
			public static readonly bool FootPrintAndLayer = ProductFeaturesLazy.Value.PCB().ScopeKindsFootPrintAndLayer();
			public static readonly bool NetAndPadType = ProductFeaturesLazy.Value.PCB().ScopeKindsNetAndPadType();
			public static readonly bool PolygonAndLayer = ProductFeaturesLazy.Value.PCB().ScopeKindsPolygonAndLayer();
			public static readonly bool PadClassAndLayer = ProductFeaturesLazy.Value.PCB().ScopeKindsPadClassAndLayer();
			public static readonly bool ObjectKindAndLayer = ProductFeaturesLazy.Value.PCB().ScopeKindsObjectKindAndLayer();
			public static readonly bool NetAndDrillPair = ProductFeaturesLazy.Value.PCB().ScopeKindsNetAndDrillPair();
			public static readonly bool NetClassAndDrillPair = ProductFeaturesLazy.Value.PCB().ScopeKindsNetClassAndDrillPair();
			public static readonly bool SignalClassAndLayer = ProductFeaturesLazy.Value.PCB().ScopeKindsSignalClassAndLayer();
			public static readonly bool ComponentAndLayer = ProductFeaturesLazy.Value.PCB().ScopeKindsComponentAndLayer();
			public static readonly bool PackageAndLayer = ProductFeaturesLazy.Value.PCB().ScopeKindsPackageAndLayer();
			/// <summary>
			/// Final ScopeKinds field. It is read from ScopeKindsAdvanced() during the same
			/// initializer pass as the others.
			/// </summary>
			public static readonly bool Advanced = ProductFeaturesLazy.Value.PCB().ScopeKindsAdvanced();
		}
		
		/// <summary>
		/// Getters carry a ClassMemberKinds prefix. This class holds four flags that initialize
		/// together.
		/// </summary>
		public static class ClassMemberKinds
		{
			public static readonly bool DesignChannel = ProductFeaturesLazy.Value.PCB().ClassMemberKindsDesignChannel();
			public static readonly bool ObjectClass = ProductFeaturesLazy.Value.PCB().ClassMemberKindsObjectClass();
			public static readonly bool Signal = ProductFeaturesLazy.Value.PCB().ClassMemberKindsSignal();
			/// <summary>
			/// Reads ClassMemberKindsFromTo(), a getter separate from ScopeKindsFromTo() behind
			/// ScopeKinds.FromTo. Fields with the same name in different classes are never linked.
			/// </summary>
			public static readonly bool FromTo = ProductFeaturesLazy.Value.PCB().ClassMemberKindsFromTo();
		}
		
		/// <summary>
		/// Maps fields to Routing-prefixed getters; for example, Retrace reads
		/// PCB().RoutingRetrace(). All values are captured on first access to any routing setting.
		/// </summary>
		public static class Routing
		{
			public static readonly bool GlossEffort = ProductFeaturesLazy.Value.PCB().RoutingGlossEffort();
			public static readonly bool Retrace = ProductFeaturesLazy.Value.PCB().RoutingRetrace();
			public static readonly bool AdvancedProps = ProductFeaturesLazy.Value.PCB().RoutingAdvancedProps();
			public static readonly bool SelectLayer = ProductFeaturesLazy.Value.PCB().RoutingSelectLayer();
			public static readonly bool HighspeedDesign = ProductFeaturesLazy.Value.PCB().RoutingHighspeedDesign();
			public static readonly bool FollowMode = ProductFeaturesLazy.Value.PCB().RoutingFollowMode();
			public static readonly bool ToggleSnappingOptions = ProductFeaturesLazy.Value.PCB().RoutingToggleSnappingOptions();
			public static readonly bool DynamicClearanceControl = ProductFeaturesLazy.Value.PCB().RoutingDynamicClearanceControl();
			public static readonly bool QuickRouting = ProductFeaturesLazy.Value.PCB().RoutingQuickRouting();
			public static readonly bool NumpadShortcuts = ProductFeaturesLazy.Value.PCB().RoutingNumpadShortcuts();
			public static readonly bool GlossRetracePanel = ProductFeaturesLazy.Value.PCB().RoutingGlossRetracePanel();
			/// <summary>
			/// The only int in Routing. It is kept exactly as returned, so a caller must handle any
			/// number, not just true or false.
			/// </summary>
			public static readonly int FollowCornerStyle = ProductFeaturesLazy.Value.PCB().RoutingFollowCornerStyle();
			public static readonly bool ShowPreview = ProductFeaturesLazy.Value.PCB().RoutingShowPreview();
			public static readonly bool InternalGloss = ProductFeaturesLazy.Value.PCB().RoutingInternalGloss();
			public static readonly bool AggressiveArcs = ProductFeaturesLazy.Value.PCB().RoutingAggressiveArcs();
			public static readonly bool InternalPushAndShove = ProductFeaturesLazy.Value.PCB().RoutingInternalPushAndShove();
			public static readonly bool EnhancedPE = ProductFeaturesLazy.Value.PCB().RoutingEnhancedPE();
			public static readonly bool InternalDragging = ProductFeaturesLazy.Value.PCB().RoutingInternalDragging();
			public static readonly bool InternalDragVia = ProductFeaturesLazy.Value.PCB().RoutingInternalDragVia();
			public static readonly bool InternalDragIsolatedVia = ProductFeaturesLazy.Value.PCB().RoutingInternalDragIsolatedVia();
			public static readonly bool SimplifiedLoops = ProductFeaturesLazy.Value.PCB().RoutingSimplifiedLoops();
			public static readonly bool LegacyLoopRemoval = ProductFeaturesLazy.Value.PCB().RoutingLegacyLoopRemoval();
			public static readonly bool AnyAngleDiffPairRouter = ProductFeaturesLazy.Value.PCB().RoutingAnyAngleDiffPairRouter();
			public static readonly bool TraceCentering = ProductFeaturesLazy.Value.PCB().RoutingTraceCentering();
			public static readonly bool AutoNecking = ProductFeaturesLazy.Value.PCB().RoutingAutoNecking();
			public static readonly bool ArcRepour = ProductFeaturesLazy.Value.PCB().RoutingArcRepour();
			/// <summary>
			/// Last Routing field. It is assigned only after all earlier routing getters have
			/// succeeded.
			/// </summary>
			public static readonly bool ArcRepourHatched = ProductFeaturesLazy.Value.PCB().RoutingArcRepourHatched();
		}
		
		/// <summary>
		/// Reads the PCB() section with an IPP prefix; for example, AreaCalculation reads
		/// PCB().IPPAreaCalculation(). This class is unrelated to EDA.IPP below, which reads the
		/// EDA() section.
		/// </summary>
		public static class IPP
		{
			public static readonly bool ViewConfigurationPresets = ProductFeaturesLazy.Value.PCB().IPPViewConfigurationPresets();
			public static readonly bool ManageLayerSets = ProductFeaturesLazy.Value.PCB().IPPManageLayerSets();
			public static readonly bool IsNetInformationShown = ProductFeaturesLazy.Value.PCB().IPPIsNetInformationShown();
			public static readonly bool SimpleSnapToObjects = ProductFeaturesLazy.Value.PCB().IPPSimpleSnapToObjects();
			public static readonly bool AreaCalculation = ProductFeaturesLazy.Value.PCB().IPPAreaCalculation();
			public static readonly bool PolygonActions = ProductFeaturesLazy.Value.PCB().IPPPolygonActions();
			
			/// <summary>
			/// Getter names join both levels, so Assembly reads PCB().IPPTestpointAssembly(). This
			/// class initializes independently of its enclosing IPP class.
			/// </summary>
			public static class Testpoint
			{
				public static readonly bool Assembly = ProductFeaturesLazy.Value.PCB().IPPTestpointAssembly();
				public static readonly bool Fabrication = ProductFeaturesLazy.Value.PCB().IPPTestpointFabrication();
			}
		}
		
		/// <summary>
		/// Getters carry a BoardShape prefix; for example, IncludeLSRegions reads
		/// PCB().BoardShapeIncludeLSRegions(). The three flags are read together.
		/// </summary>
		public static class BoardShape
		{
			public static readonly bool AutopositionSheet = ProductFeaturesLazy.Value.PCB().BoardShapeAutopositionSheet();
			public static readonly bool IncludeLSRegions = ProductFeaturesLazy.Value.PCB().BoardShapeIncludeLSRegions();
			public static readonly bool BoardOutlineFromModel = ProductFeaturesLazy.Value.PCB().BoardShapeBoardOutlineFromModel();
		}
		
		/// <summary>
		/// Command flags read CommandsX() getters from the PCB() section; for example, Reannotate
		/// reads PCB().CommandsReannotate(). EDA.Commands reads a different section.
		/// </summary>
		public static class Commands
		{
			public static readonly bool SelectNext = ProductFeaturesLazy.Value.PCB().CommandsSelectNext();
			public static readonly bool SwapComponents = ProductFeaturesLazy.Value.PCB().CommandsSwapComponents();
			public static readonly bool ExportMechanicalLayers = ProductFeaturesLazy.Value.PCB().CommandsExportMechanicalLayers();
			public static readonly bool ImportMechanicalLayers = ProductFeaturesLazy.Value.PCB().CommandsImportMechanicalLayers();
			public static readonly bool ConvertSelectionTo3DBody = ProductFeaturesLazy.Value.PCB().CommandsConvertSelectionTo3DBody();
			public static readonly bool Reannotate = ProductFeaturesLazy.Value.PCB().CommandsReannotate();
			public static readonly bool FootprintWizard = ProductFeaturesLazy.Value.PCB().CommandsFootprintWizard();
		}
		
		/// <summary>
		/// One flag, read from PCB().NetAnalysisCalculateImpedance() when this class first
		/// initializes.
		/// </summary>
		public static class NetAnalysis
		{
			public static readonly bool CalculateImpedance = ProductFeaturesLazy.Value.PCB().NetAnalysisCalculateImpedance();
		}
		
		/// <summary>
		/// One flag, read from PCB().SelectionOptimizeDelayOnClick() and kept for the process.
		/// </summary>
		public static class Selection
		{
			public static readonly bool OptimizeDelayOnClick = ProductFeaturesLazy.Value.PCB().SelectionOptimizeDelayOnClick();
		}
		
		/// <summary>
		/// Getters carry a Polygons prefix, as in PolygonsUseShelving(). Both values are captured
		/// together.
		/// </summary>
		public static class Polygons
		{
			public static readonly bool UseShelving = ProductFeaturesLazy.Value.PCB().PolygonsUseShelving();
			public static readonly bool DynamicArcPour = ProductFeaturesLazy.Value.PCB().PolygonsDynamicArcPour();
		}
		
		/// <summary>
		/// Getters carry a Violations prefix. This class's initializer runs separately from PCB's.
		/// </summary>
		public static class Violations
		{
			/// <summary>
			/// Reads ViolationsShowDetails(), not the ShowViolationDetails() getter behind
			/// PCB.ShowViolationDetails. The two can be set differently by the provider, and
			/// nothing here keeps them in step.
			/// </summary>
			public static readonly bool ShowDetails = ProductFeaturesLazy.Value.PCB().ViolationsShowDetails();
			public static readonly bool Waived = ProductFeaturesLazy.Value.PCB().ViolationsWaived();
		}
		
		/// <summary>
		/// Getters carry a Rendering prefix; for example, DrawArcBaseGeometry reads
		/// PCB().RenderingDrawArcBaseGeometry().
		/// </summary>
		public static class Rendering
		{
			public static readonly bool SelfIntersectedRegions = ProductFeaturesLazy.Value.PCB().RenderingSelfIntersectedRegions();
			public static readonly bool DrawArcBaseGeometry = ProductFeaturesLazy.Value.PCB().RenderingDrawArcBaseGeometry();
		}
		
		/// <summary>
		/// Getters carry a CollaborativeEditing prefix. Enabled and Connections are captured in one
		/// pass on first access.
		/// </summary>
		public static class CollaborativeEditing
		{
			public static readonly bool Enabled = ProductFeaturesLazy.Value.PCB().CollaborativeEditingEnabled();
			public static readonly bool Connections = ProductFeaturesLazy.Value.PCB().CollaborativeEditingConnections();
		}
	}

	/// <summary>
	/// Reads the EDA() section of the same provider object that PCB uses, because both go through
	/// the shared Lazy. Its initializer is separate from PCB's, so a failing PCB getter does not
	/// stop these fields from loading. A failed Lazy factory, however, stops both.
	/// </summary>
	public static class EDA
	{
		/// <summary>
		/// First EDA getter the initializer calls. The other EDA flags follow in source order, and
		/// a throw here leaves all of EDA unreadable.
		/// </summary>
		public static readonly bool ModelessInteractiveProcesses = ProductFeaturesLazy.Value.EDA().ModelessInteractiveProcesses();
		public static readonly bool PauseInteractiveProcesses = ProductFeaturesLazy.Value.EDA().PauseInteractiveProcesses();
		public static readonly bool DialogsInInteractiveProcesses = ProductFeaturesLazy.Value.EDA().DialogsInInteractiveProcesses();
		public static readonly bool SelectObjectAfterPlacement = ProductFeaturesLazy.Value.EDA().SelectObjectAfterPlacement();
		public static readonly bool AlwaysConvertSpecialString = ProductFeaturesLazy.Value.EDA().AlwaysConvertSpecialString();
		public static readonly bool ModelTemplates = ProductFeaturesLazy.Value.EDA().ModelTemplates();
		public static readonly bool SimpleFootprintModelChoose = ProductFeaturesLazy.Value.EDA().SimpleFootprintModelChoose();
		public static readonly bool EscapeClearsSelection = ProductFeaturesLazy.Value.EDA().EscapeClearsSelection();
		
		/// <summary>
		/// Getters carry an IPP prefix on the EDA() section; for example, PostSelectionFilter reads
		/// EDA().IPPPostSelectionFilter(). It is not linked to PCB.IPP.
		/// </summary>
		public static class IPP
		{
			public static readonly bool PrimitiveSelectionFilter = ProductFeaturesLazy.Value.EDA().IPPPrimitiveSelectionFilter();
			public static readonly bool PostSelectionFilter = ProductFeaturesLazy.Value.EDA().IPPPostSelectionFilter();
		}
		
		/// <summary>
		/// Reads EDA().CommandsLassoSelection(). This class initializes apart from PCB.Commands and
		/// from EDA's own fields.
		/// </summary>
		public static class Commands
		{
			/// <summary>
			/// Last value in the file. Like every field here, it is fixed once read and does not
			/// follow later changes in the provider.
			/// </summary>
			public static readonly bool LassoSelection = ProductFeaturesLazy.Value.EDA().CommandsLassoSelection();
		}
	}
}
}
