/*
 * Holds a flat catalogue of public string constants used as option keys, most of them dotted paths
 * whose first segment names an area such as System, UI, PCB, Schematic, EDMS, 3DLayout, Simulation
 * or VCS. There is no state and no method: code names a key by field, as Consts.cOptionPCBQRCodes,
 * and gets the exact text. C# const fields are implicitly static and are copied into each
 * referencing assembly when it compiles, so a changed value reaches only code rebuilt afterwards.
 * List order has no effect, related keys are sometimes far apart, and several identifiers use
 * different words from their values.
 */
namespace RT_FeatureNames
{
    /// <summary>
    /// A plain public class rather than a static one, so it can be instantiated or derived from,
    /// yet an instance carries nothing because every member is a const reached through the type
    /// name. Being compile-time constants, the fields can also appear in switch case labels and
    /// attribute arguments, where static readonly fields cannot.
    /// </summary>
    public class Consts
    {
        /// <summary>
        /// Shares the System.ExceptionReport prefix with cOptionSystemExceptionReportCatchAll near
        /// the end of the class; any grouping exists only in the text of the keys, not in the order
        /// of this list.
        /// </summary>
        public const string cOptionExceptionReportListAllThreads = "System.ExceptionReport.ListAllThreads";

        public const string cOptionOCCAdvancedMemoryManager = "OCC.AdvancedMemoryManager";

        /// <summary>
        /// Sits beside the Disable key on the next constant under System.Connectivity; this file
        /// sets no precedence between the two values.
        /// </summary>
        public const string cOptionConnectivityUseNonA365SslConnectionCaching = "System.Connectivity.UseNonA365SslConnectionCaching";

        public const string cOptionConnectivityDisableSslConnectionCaching = "System.Connectivity.DisableSslConnectionCaching";

        public const string cOptionUIFastPanelDrag = "UI.FastPanelDrag";

        /// <summary>
        /// The next key is this text plus ".PollingInterval", so a test such as
        /// StartsWith("EDMS.ConnectivityMonitor") matches both, while an exact comparison keeps
        /// them apart. The same parent-and-child pattern recurs below for the autoplacer, trace
        /// tuning, advanced pour, custom pad shape and other groups.
        /// </summary>
        public const string cOptionEDMSConnectivityMonitor = "EDMS.ConnectivityMonitor";

        public const string cOptionEDMSConnectivityMonitorPollingInterval = "EDMS.ConnectivityMonitor.PollingInterval";

        public const string cOptionEDMSCache = "EDMS.Cache";

        public const string cOptionEDMSGlobalLibraries = "EDMS.GlobalLibraries";

        public const string cOptionEDMSRequirements = "EDMS.Requirements";

        public const string cOptionEDMSQualifiedModels = "EDMS.QualifiedModels";

        public const string cOptionEDMSUnifiedLogin = "EDMS.UnifiedLogin";

        public const string cOptionEDMSCloudLoginByJWT = "EDMS.CloudLoginByJWT";

        public const string cOptionEDMSCustomOffersMerge = "EDMS.CustomOffersMerge";

        public const string cOptionSystemSoftLocks = "System.SoftLocks";

        public const string cOptionSystemAllowBetaFeatures = "System.AllowBetaFeatures";

        public const string cOptionUISmartDocumentSwitching = "UI.SmartDocumentSwitching";

        public const string cOptionSystemPerformanceMonitor = "System.Performance.Monitor";

        /// <summary>
        /// The identifier speaks of compilation while the key reads System.Multithreading.Compiler;
        /// when tracing where the option is used as text, search for the value, since callers hold
        /// a copy of the string rather than a reference to this field.
        /// </summary>
        public const string cOptionMultiThreadedCompilation = "System.Multithreading.Compiler";

        /// <summary>
        /// Another identifier whose wording differs from its key: the value is
        /// System.Multithreading.All, a sibling of the compiler key above under the same
        /// System.Multithreading prefix.
        /// </summary>
        public const string cOptionEDPMultithreading = "System.Multithreading.All";

        public const string cOptionHarnessDesignAvailable = "System.HarnessDesignAvailable";

        /// <summary>
        /// Not the same key as cOptionEDMSUnifiedLogin: this identifier has no area part and its
        /// value sits under System, so the two strings differ only in their first segment.
        /// </summary>
        public const string cOptionUnifiedLogin = "System.UnifiedLogin";

        /// <summary>
        /// The "2.0" puts a dot inside the last word, so splitting this key on '.' gives three
        /// segments, System, DesignReuse2 and 0, not two; the same holds for PCB.RigidFlex2.0
        /// further down.
        /// </summary>
        public const string cOptionDesignReuse20 = "System.DesignReuse2.0";

        public const string cOptionRebuildNetsAfterLoad = "PCB.RebuildNetsAfterLoad";

        /// <summary>
        /// PCB.Multithreading groups four keys here and a fifth, PCB.Multithreading.Gloss, placed
        /// much later; list position makes no difference because each constant is reached by name.
        /// </summary>
        public const string cOptionPCBMultiThreadedIterator = "PCB.Multithreading.Iterator";

        public const string cOptionPCBMultithreadPolygonPourByLayer = "PCB.Multithreading.PolygonPourByLayer";

        public const string cOptionPCBParallelDRC = "PCB.Multithreading.DRC";

        public const string cOptionPCBMeshingConcurrency = "PCB.Multithreading.MeshingConcurrency";

        /// <summary>
        /// The manufacturing pair sits under PCB.Manufacturing although neither identifier contains
        /// PCB or Manufacturing, so search by value to find both.
        /// </summary>
        public const string cOptionParallelGerber = "PCB.Manufacturing.ParallelGerber";

        public const string cOptionParallelODB = "PCB.Manufacturing.ParallelODB";

        public const string cOptionUseIncrementalNetbuild = "PCB.IncrementalNetbuild";

        public const string cOptionComponentDragShowAverageHelper = "PCB.ComponentDrag.ShowAverageHelper";

        public const string cOptionComponentDragConnectionLimit = "PCB.ComponentDrag.ConnectionLimit";

        public const string cOptionComponentDragEnableDynamicReroute = "PCB.ComponentDrag.EnableDynamicReroute";

        /// <summary>
        /// Undo stack size comes as separate keys for PCB and for Schematic
        /// (cOptionSchematicUndoStackSize below); this file fixes only the key names, with no
        /// default size or range.
        /// </summary>
        public const string cOptionPCBUndoStackSize = "PCB.UndoStackSize";

        /// <summary>
        /// The identifier has no Legacy part, yet the value starts with Legacy.PCB, whereas its
        /// neighbour cOptionPCBLiveDrillSymbols has a plain PCB key; identifier prefixes do not
        /// reliably show where a value sits in the dotted tree.
        /// </summary>
        public const string cOptionPCBLiveDrillTable = "Legacy.PCB.LiveDrillTable";

        public const string cOptionPCBLiveDrillSymbols = "PCB.LiveDrillSymbols";

        public const string cOptionSchematicUndoStackSize = "Schematic.UndoStackSize";

        public const string cOptionSchematicGroupUndo = "Schematic.GroupUndo";

        /// <summary>
        /// The X and Y sheet sizes are two independent keys under Schematic.SchLib; nothing here
        /// ties one to the other.
        /// </summary>
        public const string cOptionSchematicSchLibSheetSizeX = "Schematic.SchLib.SheetSizeX";

        public const string cOptionSchematicSchLibSheetSizeY = "Schematic.SchLib.SheetSizeY";

        public const string cOptionSchematicDynamicCompilerNavigator = "Schematic.DynamicCompiler.Navigator.Autorefresh";

        /// <summary>
        /// The key reads UseEnhancedRouter while the identifier says UseNewRouter; code that
        /// compares key text has to use the value, not a string formed from the field name.
        /// </summary>
        public const string cOptionSchematicUseNewRouter = "Schematic.UseEnhancedRouter";

        public const string cOptionSchematicExtraOptimizations = "Schematic.ExtraPerformanceOptimizations";

        public const string cOptionSchematicUseAutomaticCrossReferences = "Schematic.UseAutomaticCrossReferences";

        /// <summary>
        /// This identifier alone begins with a capital C, COption; C# names are case-sensitive, so
        /// references must match that spelling exactly, and a case-sensitive search for cOption
        /// skips it.
        /// </summary>
        public const string COptionSchematicDrawingUseAntiAliasing = "Schematic.Drawing.UseAntiAliasing";

        public const string cOptionSchematicShowRecursiveParametersInIPP = "Schematic.ShowRecursiveParametersInIPP";

        /// <summary>
        /// Uses the plural cOptions prefix, as do several entries further down, such as the
        /// ConstraintManager and Wirebonding keys; the prefix form is part of the name and carries
        /// no separate meaning in this file.
        /// </summary>
        public const string cOptionsFindTextAsModelessDialog = "Schematic.FindTextAsModelessDialog";

        public const string cOptionSchematicShowPropertiesDuringMove = "Schematic.ShowPropertiesDuringMove";

        /// <summary>
        /// Despite the UI in the identifier, the value lives under Schematic.UI, so it belongs to
        /// the Schematic tree rather than to the top-level UI keys.
        /// </summary>
        public const string cOptionUIShowMoreOrLessParameters = "Schematic.UI.ShowMoreOrLessParameters";

        public const string cOptionSchematicUseAutomaticSheetNumbering = "Schematic.UseAutomaticSheetNumbering";

        public const string cOptionSchematicSmartComponentPlacement = "Schematic.SmartComponentPlacement";

        /// <summary>
        /// Another identifier without Legacy whose value begins with Legacy; the same applies to
        /// cOptionPCB3DModelsShowMode below.
        /// </summary>
        public const string cOptionUnManagedLibrariesEnabled = "Legacy.UnManagedLibraries";

        public const string cOptionOfflineModeEnabled = "NEXUS.OfflineMode";

        public const string cOptionPCB3DModelsShowMode = "Legacy.PCB.3DModelsShowMode";

        public const string cOptionLegacyPCBInternalGloss = "Legacy.PCB.InternalGloss";

        /// <summary>
        /// The three Legacy.PCB drag keys are flat siblings: Legacy.PCB.DragVia does not start with
        /// Legacy.PCB.Dragging, so none of them is a textual child of another.
        /// </summary>
        public const string cOptionLegacyPCBDragging = "Legacy.PCB.Dragging";

        public const string cOptionLegacyPCBDragVia = "Legacy.PCB.DragVia";

        public const string cOptionLegacyPCBDragIsolatedVia = "Legacy.PCB.DragIsolatedVia";

        public const string cOptionPCBRouterAggressiveArcs = "PCB.Router.AggressiveArcs";

        public const string cOptionLegacyPCBRouterPushAndShove = "Legacy.PCB.Router.PushAndShove";

        /// <summary>
        /// The centering keys do not share one prefix: this one is
        /// PCB.Centering.AddedClearancePercentage while the enable switch below is
        /// PCB.EnableTraceCentering, so a prefix scan on PCB.Centering finds just this key.
        /// </summary>
        public const string cOptionPCBCenteringAddedClearancePercentage = "PCB.Centering.AddedClearancePercentage";

        public const string cOptionPCBCenteringEnabled = "PCB.EnableTraceCentering";

        public const string cOptionPCBDragEnhancedExpansionBehavior = "PCB.Drag.EnhancedExpansionBehavior";

        public const string cOptionPCBRoutingAnyAngleDiffPairRouter = "PCB.Routing.AnyAngleDiffPairRouter";

        public const string cOptionPCBRoutingAnyAngleRetrace = "PCB.Routing.AnyAngleRetrace";

        public const string cOptionPCBRoutingDragLimitedExpansion = "PCB.Routing.DragLimitedExpansion";

        public const string cOptionPCBMultithreadingGloss = "PCB.Multithreading.Gloss";

        public const string cOptionPCBTraceTuningFillingStrength = "PCB.TraceTuning.FillingStrength";

        public const string cOptionPCBTraceTuningUseAdvancedAccordions = "PCB.TraceTuning.UseAdvancedAccordions";

        /// <summary>
        /// The identifier's last part differs from the value's EnhancedPadEntry under PCB.Routing;
        /// match on the value when tracing this key.
        /// </summary>
        public const string cOptionPCBRouterEnhancedPE = "PCB.Routing.EnhancedPadEntry";

        public const string cOptionPCBGlossRetracePanel = "PCB.Routing.GlossRetracePanel";

        public const string cOptionPCBFollowCornerStyle = "PCB.Follow.CornerStyle";

        public const string cOptionPCBRoutingShowPreview = "PCB.Routing.ShowPreview";

        /// <summary>
        /// The identifier says AutoNecking while the value is PCB.Routing.EnableAutoShrinking;
        /// cOptionPCBRulesNeckDown further down is a different key, PCB.Rules.RoutingNeckDown.
        /// </summary>
        public const string cOptionPCBRoutingAutoNecking = "PCB.Routing.EnableAutoShrinking";

        /// <summary>
        /// The value carries a DP segment, AdvancedDPRetrace, that the identifier leaves out;
        /// cOptionPCBRoutingAnyAngleRetrace above is a separate key.
        /// </summary>
        public const string cOptionPCBRoutingAdvancedRetrace = "PCB.Routing.AdvancedDPRetrace";

        public const string cOptionPCBRoutingRoundedDPTransitions = "PCB.Routing.RoundedDPTransitions";

        public const string cOptionPCBDragUndoOnBackspace = "PCB.Drag.UndoOnBackspace";

        public const string cOptionPCBComponentSelection = "PCB.ComponentSelection";

        public const string cOptionPCBComponentAutoplacer = "PCB.ComponentAutoplacer";

        /// <summary>
        /// Both autoplacer sub-keys extend PCB.ComponentAutoplacer by one segment, so in the dotted
        /// text they are children of the key above.
        /// </summary>
        public const string cOptionPCBComponentAutoplacerGroupingCenters = "PCB.ComponentAutoplacer.GroupingCenters";

        public const string cOptionPCBComponentAutoplacerRunAfterECO = "PCB.ComponentAutoplacer.RunAfterECO";

        /// <summary>
        /// Legacy trace tuning sits under Legacy.PCB.TraceTuning, outside the PCB.TraceTuning
        /// prefix shared by the non-legacy tuning keys around it.
        /// </summary>
        public const string cOptionLegacyPCBTraceTuning = "Legacy.PCB.TraceTuning";

        public const string cOptionPCBTraceTuningDisableFilling = "PCB.TraceTuning.DisableFilling";

        public const string cOptionPCBTraceTuningPush = "PCB.TraceTuning.Push";

        public const string cOptionPCBTraceTuningAutoTuning = "PCB.TraceTuning.AutoTuning";

        public const string cOptionPCBTraceTuningAdvancedSolver = "PCB.TraceTuning.AdvancedSolver";

        public const string cOptionPCBTraceTuningPhaseTuning = "PCB.TraceTuning.PhaseTuning";

        /// <summary>
        /// Extends PCB.TraceTuning.AutoTuning by one segment, while Sawtooth.Rounding below adds
        /// two segments with no PCB.TraceTuning.Sawtooth key of its own in this class.
        /// </summary>
        public const string cOptionPCBTraceTuningAutoTuningFreeForm = "PCB.TraceTuning.AutoTuning.FreeForm";

        public const string cOptionPCBTraceTuningSawtoothRounding = "PCB.TraceTuning.Sawtooth.Rounding";

        public const string cOptionPCBTraceTuningInteractivePhaseTuning = "PCB.TraceTuning.InteractivePhaseTuning";

        /// <summary>
        /// Both loop-removal keys are under Legacy, and the simplified one is this value plus
        /// ".Simplified", so a prefix match on this text also covers the next key.
        /// </summary>
        public const string cOptionLegacyLoopRemoval = "Legacy.PCB.Routing.LoopRemoval";

        public const string cOptionSimplifiedLoopRemoval = "Legacy.PCB.Routing.LoopRemoval.Simplified";

        /// <summary>
        /// The identifiers say ArcPour but the values say AdvancedPour. Worked check:
        /// PCB.Polygon.AdvancedDynamicPour does not start with PCB.Polygon.AdvancedPour, so the
        /// dynamic key falls outside this group's prefix, while Hatched, ExternalQueue and
        /// NoDiffusion fall inside.
        /// </summary>
        public const string cOptionPolygonArcPour = "PCB.Polygon.AdvancedPour";

        public const string cOptionPolygonArcPourHatched = "PCB.Polygon.AdvancedPour.Hatched";

        public const string cOptionPolygonDynamicArcPour = "PCB.Polygon.AdvancedDynamicPour";

        public const string cOptionPolygonArcPourExternalQueue = "PCB.Polygon.AdvancedPour.ExternalQueue";

        /// <summary>
        /// The identifier drops Arc and reads PourNoDiffusion, yet its value is a child of
        /// PCB.Polygon.AdvancedPour like the hatched and external-queue keys.
        /// </summary>
        public const string cOptionPolygonPourNoDiffusion = "PCB.Polygon.AdvancedPour.NoDiffusion";

        public const string cOptionUIPanelToDoList = "UI.PanelToDoList";

        public const string cOptionUIPanelClipboard = "UI.PanelClipboard";

        public const string cOptionUIDisableFractalMode = "UI.DisableFractalMode";

        public const string cOptionUIAutoComplete = "UI.AutoComplete";

        public const string cOptionUIUseScrollbarsInEditors = "UI.UseScrollbarsInEditors";

        public const string cOptionUIProjectOptionsDefaultPrints = "UI.ProjectOptions.DefaultPrints";

        public const string cOptionUIProjectOptionsSearchPaths = "UI.ProjectOptions.SearchPaths";

        public const string cOptionUIUseActiveBar = "UI.UseActiveBar";

        public const string cOptionUIUseCollaborationBar = "UI.UseCollaborationBar";

        public const string cOptionUISaveToServerPromotion = "UI.SaveToServerPromotion";

        /// <summary>
        /// The four LibraryMigrator keys form a top-level area of their own, with no bare
        /// LibraryMigrator parent key.
        /// </summary>
        public const string cOptionLibraryMigratorModelsOnlyMode = "LibraryMigrator.ModelsOnlyMode";

        public const string cOptionLibraryMigratorOptimizedMode = "LibraryMigrator.OptimizedMode";

        public const string cOptionLibraryMigratorDuplicatedModelCheck = "LibraryMigrator.DuplicatedModelCheck";

        public const string cOptionLibraryMigratorReleaseComponentsWithoutModels = "LibraryMigrator.ReleaseComponentsWithoutModels";

        /// <summary>
        /// PCB.Rules keys are spread through the class, including return path, clearance,
        /// neck-down, annular ring, topology and rule-set entries; no single block lists them all.
        /// </summary>
        public const string cOptionReturnPathIgnoreArea = "PCB.Rules.ReturnPathIgnoreArea";

        public const string cOptionUpdateQueryOnPolygonNameChange = "PCB.Rules.UpdateQueryOnPolygonNameChange";

        public const string cOptionUpdateQueryOnComponentDesignatorChange = "PCB.Rules.UpdateQueryOnComponentDesignatorChange";

        /// <summary>
        /// Dead copper without a net and dead copper within a net are two separate keys; neither
        /// string extends the other.
        /// </summary>
        public const string cOptionDRCDeadCopperNoNet = "PCB.Rules.DeadCopperNoNet";

        public const string cOptionDRCDeadCopperInNet = "PCB.Rules.DeadCopperInNet";

        public const string cOptionValidateModelWhenMeshing = "PCB.Meshing.ValidateModel";

        public const string cOptionViaDelayCalculation = "PCB.Delay.Via";

        public const string cOptionPCBNetAnalysisCalculateImpedance = "PCB.NetAnalysis.CalculateImpedance";

        public const string cOptionUseMesh2dTriangulation = "PCB.UseMesh2dTriangulation";

        public const string cOptionSplitPlanePouring = "PCB.SplitPlanes.Pouring";

        /// <summary>
        /// The value is PCB.SplitPlanes.ViaShapes, sharing the SplitPlanes prefix with the pouring
        /// key above despite the differently worded identifier.
        /// </summary>
        public const string cOptionViaPadsOnInternalPlanes = "PCB.SplitPlanes.ViaShapes";

        /// <summary>
        /// As with DesignReuse2.0, the dot in "2.0" makes 0 the last dotted segment, after
        /// RigidFlex2.
        /// </summary>
        public const string cOptionRigidFlex20Enabled = "PCB.RigidFlex2.0";

        /// <summary>
        /// The identifier's wording does not appear in the value, PCB.RigidFlex.SubstackPlanning, a
        /// sibling of PCB.RigidFlex.AdditionalLayers further down but not of PCB.RigidFlex2.0,
        /// whose second segment is RigidFlex2.
        /// </summary>
        public const string cOptionLSM20Enabled = "PCB.RigidFlex.SubstackPlanning";

        public const string cOptionDirectX11 = "PCB.DirectX11";

        public const string cOptionGraphiteView = "PCB.GraphiteView";

        /// <summary>
        /// The EngineX group is this parent key, five children whose identifiers use underscores
        /// while their values use dots, and PCB.EngineX.SupportAllExpressions placed much further
        /// down.
        /// </summary>
        public const string cOptionUseEngineX = "PCB.EngineX";

        public const string cOptionUseEngineX_RuleSystem = "PCB.EngineX.RuleSystem";

        public const string cOptionUseEngineX_Instancing = "PCB.EngineX.Instancing";

        public const string cOptionUseEngineX_ExpressionEngine = "PCB.EngineX.ExpressionEngine";

        public const string cOptionUseEngineX_ClearanceRule = "PCB.EngineX.ClearanceRule";

        public const string cOptionUseEngineX_LayerSets = "PCB.EngineX.LayerSets";

        public const string cOptionRigidFlexAdditionalLayers = "PCB.RigidFlex.AdditionalLayers";

        public const string cOptionLayerDrawingOrderProperMultilayer = "PCB.LayerDrawingOrder.ProperMultilayer";

        public const string cOptionOptimizationCommitChanges = "PCB.Optimization.CommitChanges";

        public const string cOptionDRCPerformanceMetrics = "PCB.DRC.PerformanceMetrics";

        public const string cOptionPolygonSameNetClearance = "PCB.PolygonSameNetClearance";

        /// <summary>
        /// The identifier says composite dialog while the value says
        /// UI.Unification.PrintPreviewDialog; the Gerber pair below shares UI.Unification, with
        /// ShowMirrorColumn extending the Gerber dialog key by one segment.
        /// </summary>
        public const string cOptionPrintPreviewCompositeDialog = "UI.Unification.PrintPreviewDialog";

        public const string cOptionGerberCompositeDialog = "UI.Unification.GerberDialog";

        public const string cOptionGerberCompositeDialogMirrorColumn = "UI.Unification.GerberDialog.ShowMirrorColumn";

        /// <summary>
        /// The identifier mentions a threshold but the value, PCB.Rendering.MultiselectionDrag,
        /// does not; this file does not fix whether the key holds a number or a switch.
        /// </summary>
        public const string cOptionMultiselectionDragThreshold = "PCB.Rendering.MultiselectionDrag";

        public const string cOptionOptimizeComponentRotation = "PCB.CleanUp.OptimizeComponentRotation";

        public const string cOptionBOMCompare = "BOM.Compare";

        public const string cOptionSelectionOptimizeDelayOnClick = "PCB.Selection.OptimizeDelayOnClick";

        public const string cOptionComponentAnyLayerPlacement = "PCB.Component.AnyLayerPlacement";

        /// <summary>
        /// The Pad_ identifiers map to values under PCB.PasteMask, not under PCB.Pad: NoPasteMask
        /// becomes NoPaste and ShowIn3D becomes Displaying3D.
        /// </summary>
        public const string cOptionPad_NoPasteMask = "PCB.PasteMask.NoPaste";

        public const string cOptionPad_PasteMask_ShowIn3D = "PCB.PasteMask.Displaying3D";

        public const string cOptionPad_PasteMask_Percentage = "PCB.PasteMask.Percentage";

        public const string cOptionPad_PasteMask_OutputForVariants = "PCB.PasteMask.OutputForVariants";

        public const string cOptionActiveBOMDesignPreview = "BOM.ActiveBOMDesignPreview";

        public const string cOptionBOMCoDesign = "BOM.CoDesign";

        /// <summary>
        /// Extends BOM.CoDesign by two segments, with no BOM.CoDesign.Comparison key of its own in
        /// this class.
        /// </summary>
        public const string cOptionBOMCoDesignComparisonIncludeSupplierData = "BOM.CoDesign.Comparison.IncludeSupplierData";

        public const string cOptionPCBCounterHoles = "PCB.CounterHoles";

        public const string cOptionIPC4761Support = "PCB.IPC4761Support";

        public const string cOptionUseOpenCascade790 = "PCB.UseOpenCascade790";

        public const string cOptionUseTeighaNet = "PCB.TeighaNet";

        /// <summary>
        /// The PCB key above and this Draftsman key share their final segment, so only the first
        /// segment tells them apart.
        /// </summary>
        public const string cOptionDraftsmanUseTeighaNet = "Draftsman.TeighaNet";

        public const string cOptionPreventSelfIntersections = "PCB.PreventSelfIntersections";

        public const string cOptionHealthCheckMonitor = "PCB.HealthCheckMonitor";

        public const string cOptionCacheRegionTriangulation = "PCB.Performance.UseRegionTriangulationCache";

        public const string cOptionPCBPrintNotFittedComponents = "PCB.PrintNotFittedComponents";

        public const string cOptionPCBQRCodes = "PCB.QRCodes";

        public const string cOptionPCBComponentLockPrimitives = "PCB.Component.LockPrimitives";

        public const string cOptionPCBRulesRelativeTarget = "PCB.Rules.RelativeTarget";

        public const string cOptionPCBCopyPasteNetsPriority = "PCB.CopyPaste.NetsPriority";

        public const string cOptionSystem3DMID = "System.3DMID";

        /// <summary>
        /// The 3DLayout keys begin with a digit, which a string allows but a C# identifier does
        /// not; the identifiers stay valid by placing 3DLayout after the cOption prefix.
        /// </summary>
        public const string cOption3DLayoutNetLineWidth = "3DLayout.NetLineWidth";

        public const string cOption3DLayoutNetLineTransparency = "3DLayout.NetLineTransparency";

        public const string cOption3DLayoutRenderElementsCountMultiplier = "3DLayout.RenderElementsCountMultiplier";

        public const string cOption3DLayoutRecordReplayRouter = "3DLayout.RecordReplayRouter";

        public const string cOption3DLayoutAutoRoute = "3DLayout.AutoRoute";

        public const string cOption3DLayoutExportTrackToTrackMergeMode = "3DLayout.Export.TrackToTrackMergeMode";

        public const string cOption3DLayoutExportPadToTrackMergeMode = "3DLayout.Export.PadToTrackMergeMode";

        /// <summary>
        /// Mesh and RoutingMesh share four final segments, AngleDev, Sag, SagRatio and Length, as
        /// separate keys, and RoutingMesh adds RefineNTimes; the strings differ in their middle
        /// segment, so a value under one group says nothing about the other.
        /// </summary>
        public const string cOption3DLayoutMeshAngleDev = "3DLayout.Mesh.AngleDev";

        public const string cOption3DLayoutMeshSag = "3DLayout.Mesh.Sag";

        public const string cOption3DLayoutMeshSagRatio = "3DLayout.Mesh.SagRatio";

        public const string cOption3DLayoutMeshLength = "3DLayout.Mesh.Length";

        public const string cOption3DLayoutRoutingMeshAngleDev = "3DLayout.RoutingMesh.AngleDev";

        public const string cOption3DLayoutRoutingMeshSag = "3DLayout.RoutingMesh.Sag";

        public const string cOption3DLayoutRoutingMeshSagRatio = "3DLayout.RoutingMesh.SagRatio";

        public const string cOption3DLayoutRoutingMeshLength = "3DLayout.RoutingMesh.Length";

        public const string cOption3DLayoutRoutingMeshRefineNTimes = "3DLayout.RoutingMesh.RefineNTimes";

        public const string cOption3DLayoutExportExtrude = "3DLayout.Export.Extrude";

        /// <summary>
        /// 3DLayout.Export.ExtrudeIntoSubstrate starts with 3DLayout.Export.Extrude, so a
        /// StartsWith test without a trailing dot would treat this key as a child of the one above.
        /// </summary>
        public const string cOption3DLayoutExportExtrudeIntoSubstrate = "3DLayout.Export.ExtrudeIntoSubstrate";

        public const string cOption3DLayoutExportWithSubstrate = "3DLayout.Export.WithSubstrate";

        public const string cOption3DLayoutExportAsSinglePart = "3DLayout.Export.AsSinglePart";

        public const string cOption3DLayoutComponentDragKeepOrientation = "3DLayout.ComponentDrag.KeepOrientation";

        public const string cOption3DLayoutComponentDragDrawShapesPinsLimit = "3DLayout.ComponentDrag.DrawShapesPinsLimit";

        public const string cOption3DLayoutChangingSubstrateMaxDistance = "3DLayout.ChangingSubstrate.MaxDistance";

        public const string cOption3DLayoutFootprintMaxDeviation = "3DLayout.FootprintMaxDeviation";

        public const string cOption3DLayoutShapesCache = "3DLayout.ShapesCache";

        public const string cOption3DLayoutDRC = "3DLayout.DRC";

        public const string cOption3DLayoutLayers = "3DLayout.Layers";

        public const string cOption3DLayoutFaceFilling = "3DLayout.FaceFilling";

        /// <summary>
        /// Extends 3DLayout.FaceFilling by one segment.
        /// </summary>
        public const string cOption3DLayoutFaceFillingAllowAllSurfaces = "3DLayout.FaceFilling.AllowAllSurfaces";

        public const string cOption3DLayoutExportTracksAsLines = "3DLayout.Export.TracksAsLines";

        public const string cOption3DLayoutOpenCascade = "3DLayout.OpenCascade";

        /// <summary>
        /// ComponentSearch keys appear here and again further down (UseForModelsBrowsing and
        /// ComponentsAdoptionEnabled), while ComponentPartSearch.PerformanceMetrics in this block
        /// has a different first segment.
        /// </summary>
        public const string cOptionComponentSearchLegacyAFSFilters = "ComponentSearch.LegacyAFS.Filters";

        public const string cOptionComponentSearchBackgroundCaching = "ComponentSearch.BackgroundCaching";

        /// <summary>
        /// A child of ComponentSearch.BackgroundCaching in the dotted text; this file fixes only
        /// the name, not any thread count or range.
        /// </summary>
        public const string cOptionComponentSearchBackgroundCachingThreads = "ComponentSearch.BackgroundCaching.Threads";

        public const string cOptionComponentPartSearchPerformanceMetrics = "ComponentPartSearch.PerformanceMetrics";

        public const string cOptionComponentSearchInGridFiltering = "ComponentSearch.InGridFiltering";

        public const string cOptionComponentSearchAutoSearch = "ComponentSearch.AutoSearch";

        public const string cOptionComponentSearchGenericComponents = "ComponentSearch.GenericComponents";

        public const string cOptionComponentSearchUseAdvancedCache = "ComponentSearch.UseAdvancedCache";

        /// <summary>
        /// This value has no dot at all, like the two server keys further down, so splitting it on
        /// '.' yields a single segment.
        /// </summary>
        public const string cOptionLibraryHealth = "LibraryHealth";

        /// <summary>
        /// Listed before the Simulation keys but under its own MPS first segment.
        /// </summary>
        public const string cOptionMPSShowSimulationModelPreview = "MPS.ShowSimulationModelPreview";

        public const string cOptionSimulationMeasurements = "Simulation.Measurements";

        public const string cOptionSimulationNewSimModelDialogForServerComponent = "Simulation.NewSimModelDialogForServerComponent";

        public const string cOptionSimulationInteractiveProbes = "Simulation.InteractiveProbes";

        public const string cOptionSimulationNewViewer = "Simulation.NewViewer";

        /// <summary>
        /// The identifiers end in Enabled while the values name analyses, Simulation.StressAnalysis
        /// and, below, Simulation.SParametersAnalysis; search by value.
        /// </summary>
        public const string cOptionSimulationStressEnabled = "Simulation.StressAnalysis";

        public const string cOptionSimulationThreads = "Simulation.Threads";

        public const string cOptionSimulationSParametersEnabled = "Simulation.SParametersAnalysis";

        public const string cOptionMBSConnectionPathFindRebuildSegmentsCount = "MBS.Connection.PathFind.RebuildSegmentsCount";

        public const string cOptionMBSUseGeometryMaker = "MBS.UseGeometryMaker";

        public const string cOptionMBSPlacePart = "MBS.PlacePart";

        public const string cOptionMBSPlaceWire = "MBS.PlaceWire";

        /// <summary>
        /// MBS and MBA are distinct first segments, and this MBA.Draftsman key shares a word but
        /// not a prefix with the Draftsman keys below.
        /// </summary>
        public const string cOptionMBADraftsman = "MBA.Draftsman";

        public const string cOptionLegacyScriptsSupportOldLanguages = "Legacy.Scripts.SupportOldLanguages";

        public const string cOptionLegacyMainWindowCaption = "Legacy.MainWindowCaption";

        public const string cOptionPrinterSystemCreatePrinterDC = "System.PrinterSystem.CreatePrinterDC";

        public const string cOptionHideNonAvailableServerActions = "HideNonAvailableServerActions";

        public const string cOptionUseServerItemHRIDGenerator = "UseServerItemHRIDGenerator";

        public const string cOptionDraftsmanOCCUseModelCache = "Draftsman.OCC.UseModelCache";

        public const string cOptionDraftsmanUISoftwareRender = "Draftsman.UI.SoftwareRender";

        public const string cOptionComponentSearchUseForModelsBrowsing = "ComponentSearch.UseForModelsBrowsing";

        public const string cOptionExplorerShowContentVault = "Explorer.ShowContentVault";

        public const string cOptionExplorerShowSystemFolders = "Explorer.ShowSystemFolders";

        /// <summary>
        /// The four Comments keys share only their last segment across BOM, MBS, MBA and Harness;
        /// Harness here differs from the HarnessDesign first segment of the project-releaser and 3D
        /// model keys.
        /// </summary>
        public const string cOptionBomComments = "BOM.Comments";

        public const string cOptionMbsComments = "MBS.Comments";

        public const string cOptionMbaComments = "MBA.Comments";

        public const string cOptionHarnessComments = "Harness.Comments";

        public const string cOptionModernBoardStackGenerator = "PCB.ModernBoardStackGenerator";

        public const string cOptionPCBRulesMinimumAnnularRingConnected = "PCB.Rules.MinimumAnnularRingConnected";

        public const string cOptionCreateLibraryDialog = "UI.CreateLibraryDialog";

        public const string cOptionAllowCefSharpRemoteDebugging = "System.AllowCefSharpRemoteDebugging";

        /// <summary>
        /// The identifier ends at UseWebView while the value ends in UseWebView2; the digit belongs
        /// to the key text.
        /// </summary>
        public const string cOptionUseWebView = "System.UseWebView2";

        public const string cOptionPCBRenderingDrawArcBaseGeometry = "PCB.Rendering.DrawArcBaseGeometry";

        public const string cOptionPCBRenderingSelfIntersectedRegions = "PCB.Rendering.SelfIntersectedRegions";

        public const string cOptionSynchronizationContext = "System.SynchronizationContext";

        public const string cOptionComponentAdoptionEnabled = "ComponentSearch.ComponentsAdoptionEnabled";

        /// <summary>
        /// The custom pad shape key has four one-segment children (SnapPoints, RectanglesCorners,
        /// CornerRadiusAbsolute, Donut); CustomMasks after them is a sibling under PCB.Pad, not a
        /// child.
        /// </summary>
        public const string cOptionPadCustomShape = "PCB.Pad.CustomShape";

        public const string cOptionPadCustomShapeSnapPoints = "PCB.Pad.CustomShape.SnapPoints";

        public const string cOptionPadCustomShapeRectanglesCorners = "PCB.Pad.CustomShape.RectanglesCorners";

        public const string cOptionPadCustomShapeCornerRadiusAbsolute = "PCB.Pad.CustomShape.CornerRadiusAbsolute";

        public const string cOptionPadCustomShapeDonut = "PCB.Pad.CustomShape.Donut";

        public const string cOptionPadCustomMasks = "PCB.Pad.CustomMasks";

        public const string cOptionUIDocumentTabDropdownSorting = "UI.DocumentTabDropdownSorting";

        /// <summary>
        /// The identifier adds Show and Document, words absent from the value
        /// UI.ModernVariantsManager.
        /// </summary>
        public const string cOptionShowModernVariantsManagerDocument = "UI.ModernVariantsManager";

        public const string cOptionModernDesignReusePanel = "UI.ModernDesignReusePanel";

        public const string cOptionPCBComponentModifiedToOutputs = "PCB.Component.ModifiedToOutputs";

        public const string cOptionPCBFootprintParameters = "PCB.FootprintParameters";

        /// <summary>
        /// The value writes Silkscreen with a lower-case s in screen, where the identifier has
        /// SilkScreen; the value's spelling is the stored text.
        /// </summary>
        public const string cOptionPCBSilkScreenPreparation = "PCB.SilkscreenPreparation";

        public const string cOptionPCBLayoutReplication = "PCB.LayoutReplication";

        public const string cOptionPCBCustomThermalRelief = "PCB.CustomThermalRelief";

        public const string cOptionWSMManageMissingFiles = "WSM.ManageMissingFiles";

        public const string cOptionWarnIfVcsProjectOpenInAnotherInstance = "WSM.WarnIfVcsProjectOpenInAnotherInstance";

        public const string cOptionPCBMergePanelAvailable = "PCB.MergePanelAvailable";

        public const string cOptionPCBImprovedMergePanel = "PCB.ImprovedMergePanel";

        public const string cOptionSystemExceptionReportCatchAll = "System.ExceptionReport.CatchAll";

        public const string cOptionExportAutoCadLayerNames = "Exporters.AutoCAD.LayerNames";

        public const string cOptionSystemConstraintManager = "System.ConstraintManager";

        /// <summary>
        /// The identifier says ClearanceGapByLayer while the value is PCB.Rules.ClearanceByLayer;
        /// the hole clearance key below likewise reorders its words to HoleClearance.
        /// </summary>
        public const string cOptionPCBRulesClearanceGapByLayer = "PCB.Rules.ClearanceByLayer";

        public const string cOptionPCBRulesClearanceHole = "PCB.Rules.HoleClearance";

        /// <summary>
        /// The two return-path via keys are siblings under PCB.Rules, neither extending the other,
        /// and PCB.Rules.ReturnPathIgnoreArea earlier is a third, separate key.
        /// </summary>
        public const string cOptionPCBRulesCheckReturnPathVia = "PCB.Rules.CheckReturnPathVia";

        public const string cOptionPCBRulesReturnPathViaDetection = "PCB.Rules.ReturnPathViaDetection";

        public const string cOptionPCBRulesNeckDown = "PCB.Rules.RoutingNeckDown";

        public const string cOptionPCBRulesDiffpairPhaseMatching = "PCB.Rules.DiffpairPhaseMatching";

        public const string cOptionPCBSectionView = "PCB.SectionView";

        public const string cOptionPCBTextTTFontSaving = "PCB.Text.TTFontSaving";

        /// <summary>
        /// Adds two segments under PCB.Text with no PCB.Text.TTFontSetting key of its own, while
        /// TTFontSaving above is one level higher.
        /// </summary>
        public const string cOptionPCBTextTTFontSettingHide = "PCB.Text.TTFontSetting.Hide";

        public const string cOptionPCBCollaborativeEditing = "PCB.CollaborativeEditing";

        /// <summary>
        /// Extends PCB.CollaborativeEditing by one segment.
        /// </summary>
        public const string cOptionPCBCollaborativeEditingConnections = "PCB.CollaborativeEditing.Connections";

        public const string cOptionLicenseManagement2023 = "System.LicenseManagement2023";

        public const string cOptionWidthCopperLoopsCalculation = "PCB.Rules.Width.CopperLoopsCalculation";

        public const string cOptionSchematicExportPdfUseBitmapTransparency = "Schematic.ExportPDF.UseBitmapTransparency";

        public const string cOptionLongPathsSupport = "System.LongPathsSupport";

        public const string cOptionPCBZeroMitersRemoving = "PCB.ZeroMitersRemoving";

        public const string cOptionUIComponentTemplateInheritance = "UI.ComponentTemplateInheritance";

        public const string cOptionVCSUseDefinedSVNProvider = "VCS.UseDefinedSVNProvider";

        /// <summary>
        /// The ConstraintManager keys use their own first segment, distinct from
        /// System.ConstraintManager above, and all four identifiers use the plural cOptions prefix.
        /// </summary>
        public const string cOptionsConstraintManagerTopologyGraphAvailable = "ConstraintManager.TopologyGraphAvailable";

        public const string cOptionsConstraintManagerImportFromDirectives = "ConstraintManager.ImportFromDirectives";

        public const string cOptionsConstraintManagerProjectMigrationWizard = "ConstraintManager.ProjectMigrationWizard";

        public const string cOptionsConstraintManagerScopeGroups = "ConstraintManager.ScopeGroups";

        /// <summary>
        /// A PCB key with the plural cOptions prefix, placed among the ConstraintManager entries.
        /// </summary>
        public const string cOptionsPCBMaximumAmountOfObjectToComputeClasses = "PCB.MaximumAmountOfObjectToComputeClasses";

        public const string cOptionUIUseNewFileMonitoring = "UI.UseNewFileMonitoring";

        public const string cOptionODBImprovement = "ODB.Improvement";

        public const string cOptionODBIntentionalShorts = "ODB.IntentionalShorts";

        public const string cOptionVCSHideProjectExternalRepositoriesLinks = "VCS.HideProjectExternalRepositoriesLinks";

        public const string cOptionVCSAllowGitCommit = "VCS.AllowGitCommit";

        public const string cOptionVCSAllowRemoveCommand = "VCS.AllowRemoveCommand";

        public const string cOptionVCSGitShallowClone = "VCS.GitShallowClone";

        public const string cOptionVCSGitFastClone = "VCS.GitFastClone";

        public const string cOptionVCSAllowLFSRepos = "VCS.AllowLFSRepos";

        public const string cOptionsPCBComponentMirroredFootprint = "PCB.Component.MirroredFootprint";

        /// <summary>
        /// The improvements key below extends PCB.Wirebonding by one segment that begins with a
        /// digit, 3DImprovements.
        /// </summary>
        public const string cOptionsWirebonds = "PCB.Wirebonding";

        public const string cOptionsWirebondsImprovement = "PCB.Wirebonding.3DImprovements";

        public const string cOptionPCBPerformanceOptimizationLoadingPadViaLinks = "PCB.Performance.PadViaTemplate.LoadingOptimization";

        public const string cOptionSchematicCompactAutopositionForDiscreteParts = "Schematic.CompactAutopositionForDiscreteParts";

        /// <summary>
        /// The releaser and 3D model keys sit under HarnessDesign, while
        /// System.HarnessDesignAvailable near the top keeps that word inside a System key.
        /// </summary>
        public const string cOptionHarnessProjectReleaser = "HarnessDesign.ProjectReleaser";

        public const string cOptionHarnessDesignEmbed3DModel = "HarnessDesign.Embed3DModel";

        public const string cOptionSchematicAutoGenerateSupplyNetsRule = "Schematic.AutoGenerateSupplyNetsRule";

        public const string cOptionPCBRulesRoutingTopology = "PCB.Rules.CheckRoutingTopology";

        /// <summary>
        /// Both this value and the next end in a .Support segment the identifiers leave out, and
        /// they sit under different first segments, PCB and System.
        /// </summary>
        public const string cOptionPCBSingleLayer = "PCB.SingleLayerStack.Support";

        public const string cOptionViewOnlyMode = "System.ViewOnlyMode.Support";

        public const string cOptionImporterUseCustomConnectors = "Importer.UseCustomConnectors";

        public const string cOptionImporterAllegroReadPadLayers = "Importer.Allegro.ReadPadLayers";

        /// <summary>
        /// Allegro has three importer keys, ReadPadLayers, AdvancedEngine and Direct; this
        /// identifier maps to AdvancedEngine, the final segment also used by the next two importer
        /// keys.
        /// </summary>
        public const string cOptionImporterAllegroNet = "Importer.Allegro.AdvancedEngine";

        public const string cOptionImporterDratatiaAdvancedEngine = "Importer.Dratatia.AdvancedEngine";

        public const string cOptionImporterExpeditionAdvancedEngine = "Importer.Expedition.AdvancedEngine";

        public const string cOptionImporterAllegroDirect = "Importer.Allegro.Direct";

        public const string cOptionPCBViaInstancing = "PCB.ViaInstancing";

        public const string cOptionIPPPerformanceImprovements = "PCB.Performance.InteractivePropertyPanel.Optimization";

        /// <summary>
        /// The identifier extends the previous identifier, but the value does not extend the
        /// previous value; both are siblings under PCB.Performance.InteractivePropertyPanel.
        /// </summary>
        public const string cOptionIPPPerformanceImprovementsIncrementalDeferredLoading = "PCB.Performance.InteractivePropertyPanel.IncrementalDeferredLoading";

        public const string cOptionAllowSelfSignedCertificates = "System.AllowSelfSignedCertificates";

        public const string cOptionDRCOnlineOptimization = "PCB.DRC.OnlineOptimization";

        public const string cOptionSchematicForceLoadDynamicParametersInIPP = "Schematic.ForceLoadDynamicParametersInIPP";

        public const string cOptionElectronicsSystemDesignAvailable = "System.ElectronicsSystemDesignAvailable";

        /// <summary>
        /// The value reads IncreaseSignalLayers, without the d of the identifier's Increased; the
        /// value is the spelling stored in callers.
        /// </summary>
        public const string cOptionPCBIncreasedSignalLayers = "PCB.IncreaseSignalLayers";

        public const string cOptionSolderMaskZeroExpansion = "PCB.SolderMaskZeroExpansion";

        /// <summary>
        /// A sixth EngineX child, kept apart from the others and reached by an identifier without
        /// EngineX in it.
        /// </summary>
        public const string cOptionSupportAllExpressions = "PCB.EngineX.SupportAllExpressions";

        public const string cOptionSimbeorVersion = "PCB.SimbeorVersion";

        public const string cOptionPCBRulesZAxisClearanceRule = "PCB.Rules.ZAxisClearanceRule";

        public const string cOptionSchematicAdvancedNetStaggering = "Schematic.AdvancedNetStaggering";

        public const string cOptionPCBExternalLoader = "PCB.ExternalLoader";

        public const string cOptionLegacyExtensionsView = "Legacy.ExtensionsView";

        public const string cOptionLegacyLicensingView = "Legacy.LicensingView";

        /// <summary>
        /// The identifier shortens the value PCB.Performance.UseNetDelayCalculationCache; the via
        /// delay key PCB.Delay.Via earlier shares no prefix with it.
        /// </summary>
        public const string cOptionPCBPerformanceNetDelayCache = "PCB.Performance.UseNetDelayCalculationCache";

        public const string cOptionODBIntellectualPropertyProtection = "ODB.IntellectualPropertyProtection";

        /// <summary>
        /// The identifier starts with MBA but the value sits under System.MBAEngine, not under the
        /// MBA first segment used by MBA.Draftsman and MBA.Comments.
        /// </summary>
        public const string cOptionMBAUseOpenCascade = "System.MBAEngine.UseOpenCascade";

        /// <summary>
        /// The underscore inside the value creates no extra segment: splitting on '.' gives PCB and
        /// Pad_CustomPasteMask, so this key is not under PCB.Pad or PCB.PasteMask.
        /// </summary>
        public const string cOptionPCBPadCustomPasteMask = "PCB.Pad_CustomPasteMask";

        public const string cOptionPCBPrimitiveParams = "PCB.PrimitiveParams";

        /// <summary>
        /// A separate key from PCB.IncrementalNetbuild and PCB.RebuildNetsAfterLoad earlier;
        /// nothing in this file orders them or makes them exclusive.
        /// </summary>
        public const string cOptionPCBUseGraphBasedNetBuild = "PCB.UseGraphBasedNetBuild";

        public const string cOptionEDADialogsInInteractiveProcesses = "EDA.DialogsInInteractiveProcesses";

        public const string cOptionPCBRulesRuleSets = "PCB.Rules.RuleSets";

        /// <summary>
        /// Joins the MBS keys under their first segment, though it is listed far from the MBS
        /// block.
        /// </summary>
        public const string cOptionMBSHarnessSource = "MBS.HarnessSource";

        /// <summary>
        /// The final constant; member order in a C# class has no effect on const lookup, so a new
        /// key can go anywhere, though placing it near keys with the same first segment makes it
        /// easier to find.
        /// </summary>
        public const string cOptionAdvancedViaFencing = "PCB.AdvancedViaFencing";
    }
}
