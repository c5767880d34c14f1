/*
 * Declares the COM view of the editor's system-wide options. These cover display, highlighting,
 * selection, paste, repeat placement, serial ports, netlist checks, routing, polygons, autopan,
 * colours, fonts and rendering. The first part lists every getter and then every setter in the
 * same order. After the two import and export calls, getters and setters are instead interleaved
 * in pairs. Some settings are keyed by object kind, layer or unit, and a few are read-only here.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces.Basic.Attributes;
using Melnotro.Dxp.Interfaces.Framework.Document;
using rt_basic;
using System.Text;
using Basic;
using Melnotro.Dxp.Interfaces.PlugIn;
using PCBInterfaces;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_SystemOptions2 (IPCB_SystemOptions2.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SystemOptions : IPCB_AbstractOptions
    {
        /// <summary>
        /// Getters run in one block from here down to the overlay rule set. The setters further
        /// down repeat this order, which makes it easy to check each getter against its setter.
        /// </summary>
        int GetState_UndoRedoStackSize();

        /// <summary>
        /// Every boolean in this interface is marked I1, so each one crosses as a single byte
        /// rather than the larger interop default for booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SingleLayerMode();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockPreRoutes();

        /// <summary>
        /// The draw mode is keyed by object kind, so each TObjectId has its own mode.
        /// SetState_DrawMode uses the same key.
        /// </summary>
        TDrawMode GetState_DrawMode(TObjectId argOId);

        /// <summary>
        /// These two display-mode getters share the TFromToDisplayMode enumeration.
        /// </summary>
        TFromToDisplayMode GetState_FromTosDisplayMode();

        TFromToDisplayMode GetState_PadTypesDisplayMode();

        int GetState_DraftTrackThreshold();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CleanRedraw();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowInvisibleObjects();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplaySpecialStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RedrawLayerOnToggle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseNetColorForHighlight();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HighlightFull();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowAllPrimitivesInHighlightedNets();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseTransparent();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseDithered();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowPadNets();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowPadNumbers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowTestPoints();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowViaNets();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowViaSpan();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowStatusInfo();

        int GetState_ShowStatusInterval();

        TGraphicsCursor GetState_BoardCursorType();

        int GetState_TextToRectSize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AutoPan();

        /// <summary>
        /// The index is argI, and it is used together with GetState_LayerDrawingOrderCount just
        /// below.
        /// </summary>
        TV7_Layer GetState_LayerDrawingOrder(int argI);

        int GetState_LayerDrawingOrderCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Paste_InSameClass();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Paste_OnSameLayer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Paste_InSameNet();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Paste_HasSameDesignator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RepeatRotateItem();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RepeatCircular();

        /// <summary>
        /// The repeat angle and step sizes are floats, not ints.
        /// </summary>
        float GetState_RepeatDegrees();

        float GetState_RepeatX();

        float GetState_RepeatY();

        /// <summary>
        /// Each axis carries its own TUnit, so the X and Y steps can be in different units.
        /// </summary>
        TUnit GetState_RepeatXUnit();

        TUnit GetState_RepeatYUnit();

        int GetState_RepeatCountDefault();

        /// <summary>
        /// The increment is returned as a string rather than as a number.
        /// </summary>
        string GetState_RepeatInc();

        /// <summary>
        /// Each of the four serial ports has its own getter, and each returns a TSerialParameters
        /// value.
        /// </summary>
        TSerialParameters GetState_Com1Parameters();

        TSerialParameters GetState_Com2Parameters();

        TSerialParameters GetState_Com3Parameters();

        TSerialParameters GetState_Com4Parameters();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CheckPatterns();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CheckComments();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_NetlistReportFile();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_NetlistReportDialog();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DeleteUnconnectedComps();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DeleteUnconnectedPrims();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GlobalEditIncludeArcsWithTracks();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ValidateOnLoad();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SaveDefs();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoOnlineDRC();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LoopRemoval();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseSmartTrackEnds();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DeleteDeadEnds();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_QuestionDelete();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_QuestionGlobalChange();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_QuestionDrag();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_NearestComponent();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RemoveDuplicatesOnOutput();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DuplicateDesignatorsAllowed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AutoVia();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SnapToCentre();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReportsCSV();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ClickClearsSelection();

        /// <summary>
        /// This is keyed by object kind like the draw mode. GetState_MustHoldShiftToSelect below is
        /// a separate flag with no key.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HoldShiftToSelectObjectId(TObjectId argOId);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MustHoldShiftToSelect();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DoubleClickRunsInspector();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DefaultPrimsPermanent();

        TPcbDragMode GetState_DragMode();

        /// <summary>
        /// The rotation step is a double, whereas the repeat angle above is a float.
        /// </summary>
        double GetState_RotationStep();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OnlySelectVisible();

        int GetState_PlaceShoveDepth();

        /// <summary>
        /// Layer colours have two getters, one taking a TV6_Layer and one taking a TV7_Layer. Each
        /// has its own slot and its own setter below.
        /// </summary>
        uint GetState_LayerColors(TV6_Layer argL);

        uint GetState_LayerColors_V7(TV7_Layer argL);

        TAutoPanMode GetState_AutoPanMode();

        int GetState_AutoPanSmallStep();

        int GetState_AutoPanLargeStep();

        TAutoPanUnit GetState_AutoPanUnit();

        int GetState_AutoPanSpeed();

        TInteractiveRouteMode GetState_InteractiveRouteMode();

        int GetState_PolygonThreshold();

        TPolygonRepourMode GetState_PolygonRepour();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PlowThroughPolygons();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ProtectLockedPrimitives();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ConfirmSelectionMemoryClear();

        TComponentMoveKind GetState_ComponentMoveKind();

        TSameNamePadstackReplacementMode GetState_SameNamePadstackReplacementMode();

        /// <summary>
        /// This setting reuses the same enumeration as the same-name padstack replacement mode
        /// above it.
        /// </summary>
        TSameNamePadstackReplacementMode GetState_PadstackUpdateFromGlobalsOnLoad();

        TPlaneDrawMode GetState_PlaneDrawMode();

        /// <summary>
        /// Colours throughout this interface are uint values.
        /// </summary>
        uint GetState_BoardAreaColor();

        uint GetState_BoardLineColor();

        uint GetState_SheetAreaColor();

        uint GetState_SheetLineColor();

        uint GetState_WorkspaceColor1();

        uint GetState_WorkspaceColor2();

        string GetState_DefaultTTFont();

        string GetState_PadViaFontName();

        uint GetState_PadViaFontColor();

        /// <summary>
        /// The pad and via font style is a TFontStyles value, while the font name and default font
        /// are strings.
        /// </summary>
        TFontStyles GetState_PadViaFontStyle();

        int GetState_PadViaMinFontSize();

        uint GetState_PadViaFontBkColor();

        int GetState_MinPadViaObjectSizeInPixels();

        TLayerNameDisplayMode GetState_LayerNameDisplayMode();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SmartComponentSnap();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SnapToRoomHotSpots();

        /// <summary>
        /// This is the last getter of the first block. It returns the rule set by value, whereas
        /// its setter below takes it by reference.
        /// </summary>
        TRuleSet GetState_ShowDRCViolationsOverlayRuleSet();

        /// <summary>
        /// The setters start here and follow the same order as the getters above.
        /// </summary>
        void SetState_UndoRedoStackSize(int argValue);

        void SetState_SingleLayerMode([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_LockPreRoutes([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This sets the draw mode for one object kind only, and other kinds keep their own modes.
        /// </summary>
        void SetState_DrawMode(TObjectId argOId, TDrawMode argValue);

        void SetState_FromTosDisplayMode(TFromToDisplayMode argValue);

        void SetState_PadTypesDisplayMode(TFromToDisplayMode argValue);

        void SetState_DraftTrackThreshold(int argValue);

        void SetState_CleanRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowInvisibleObjects([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DisplaySpecialStrings([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_RedrawLayerOnToggle([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_UseNetColorForHighlight([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_HighlightFull([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowAllPrimitivesInHighlightedNets([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_UseTransparent([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_UseDithered([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowPadNets([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowPadNumbers([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowTestPoints([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowViaNets([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowViaSpan([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowStatusInfo([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowStatusInterval(int argValue);

        void SetState_BoardCursorType(TGraphicsCursor argValue);

        void SetState_TextToRectSize(int argValue);

        void SetState_AutoPan([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The indexed setter writes one entry of the layer drawing order at position argI.
        /// </summary>
        void SetState_LayerDrawingOrder(int argI, TV7_Layer argValue);

        void SetState_LayerDrawingOrderCount(int argI);

        void SetState_Paste_InSameClass([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_Paste_OnSameLayer([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_Paste_InSameNet([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_Paste_HasSameDesignator([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_RepeatRotateItem([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_RepeatCircular([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_RepeatDegrees(float argValue);

        void SetState_RepeatX(float argValue);

        void SetState_RepeatY(float argValue);

        /// <summary>
        /// The X and Y repeat units are set separately, matching the two getters.
        /// </summary>
        void SetState_RepeatXUnit(TUnit argValue);

        void SetState_RepeatYUnit(TUnit argValue);

        void SetState_RepeatCountDefault(int argValue);

        void SetState_RepeatInc(string argValue);

        /// <summary>
        /// Each serial port is set through its own setter, just as each is read through its own
        /// getter.
        /// </summary>
        void SetState_Com1Parameters(TSerialParameters argValue);

        void SetState_Com2Parameters(TSerialParameters argValue);

        void SetState_Com3Parameters(TSerialParameters argValue);

        void SetState_Com4Parameters(TSerialParameters argValue);

        void SetState_CheckPatterns([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_CheckComments([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_NetlistReportFile([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_NetlistReportDialog([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DeleteUnconnectedComps([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DeleteUnconnectedPrims([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_GlobalEditIncludeArcsWithTracks([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ValidateOnLoad([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_SaveDefs([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DoOnlineDRC([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_LoopRemoval([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_UseSmartTrackEnds([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DeleteDeadEnds([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_QuestionDelete([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_QuestionGlobalChange([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_QuestionDrag([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_NearestComponent([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_RemoveDuplicatesOnOutput([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DuplicateDesignatorsAllowed([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_AutoVia([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_SnapToCentre([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ReportsCSV([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ClickClearsSelection([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This setter is keyed by object kind, mirroring GetState_HoldShiftToSelectObjectId.
        /// </summary>
        void SetState_HoldShiftToSelectObjectId(TObjectId argOId, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_MustHoldShiftToSelect([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DoubleClickRunsInspector([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DefaultPrimsPermanent([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_DragMode(TPcbDragMode argValue);

        void SetState_RotationStep(double argValue);

        void SetState_OnlySelectVisible([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_PlaceShoveDepth(int argValue);

        /// <summary>
        /// The TV6_Layer and TV7_Layer colour setters are separate slots, each taking a uint
        /// colour.
        /// </summary>
        void SetState_LayerColors(TV6_Layer argL, uint argValue);

        void SetState_LayerColors_V7(TV7_Layer argL, uint argValue);

        void SetState_AutoPanMode(TAutoPanMode argValue);

        void SetState_AutoPanSmallStep(int argValue);

        void SetState_AutoPanLargeStep(int argValue);

        void SetState_AutoPanUnit(TAutoPanUnit argValue);

        void SetState_AutoPanSpeed(int argValue);

        void SetState_InteractiveRouteMode(TInteractiveRouteMode argValue);

        void SetState_PolygonThreshold(int argValue);

        void SetState_PolygonRepour(TPolygonRepourMode argValue);

        void SetState_PlowThroughPolygons([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ProtectLockedPrimitives([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ConfirmSelectionMemoryClear([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ComponentMoveKind(TComponentMoveKind argValue);

        void SetState_SameNamePadstackReplacementMode(TSameNamePadstackReplacementMode argValue);

        void SetState_PadstackUpdateFromGlobalsOnLoad(TSameNamePadstackReplacementMode argValue);

        void SetState_PlaneDrawMode(TPlaneDrawMode argValue);

        void SetState_BoardAreaColor(uint argValue);

        void SetState_BoardLineColor(uint argValue);

        void SetState_SheetAreaColor(uint argValue);

        void SetState_SheetLineColor(uint argValue);

        void SetState_WorkspaceColor1(uint argValue);

        void SetState_WorkspaceColor2(uint argValue);

        void SetState_DefaultTTFont(string argValue);

        void SetState_PadViaFontName(string argValue);

        void SetState_PadViaFontColor(uint argValue);

        void SetState_PadViaFontStyle(TFontStyles argValue);

        void SetState_PadViaMinFontSize(int argValue);

        void SetState_PadViaFontBkColor(uint argValue);

        void SetState_MinPadViaObjectSizeInPixels(int argValue);

        void SetState_LayerNameDisplayMode(TLayerNameDisplayMode argValue);

        void SetState_SmartComponentSnap([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_SnapToRoomHotSpots([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The rule set is passed by reference and marked as input. The caller must supply an
        /// assigned variable of type TRuleSet.
        /// </summary>
        void SetState_ShowDRCViolationsOverlayRuleSet([In] ref TRuleSet argValue);

        /// <summary>
        /// Import_FromIniFile and the export call after it take no arguments, so they act on the
        /// options as a whole rather than on one setting.
        /// </summary>
        void Import_FromIniFile();

        void Export_ToIniFile();

        /// <summary>
        /// From here on, getters and setters are no longer in separate blocks. They mostly appear
        /// as get/set pairs or short groups.
        /// </summary>
        uint GetState_OriginMarkerColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowComponentRefPoint();

        uint GetState_ComponentRefPointColor();

        void SetState_OriginMarkerColor(uint argValue);

        void SetState_ShowComponentRefPoint([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ComponentRefPointColor(uint argValue);

        /// <summary>
        /// The digit count is stored per TUnit, so each unit keeps its own value. The getter below
        /// reads it back with the same unit key.
        /// </summary>
        void SetState_FractionalDigits(TUnit argUnit, [In] int argDigits);

        int GetState_FractionalDigits(TUnit argUnit);

        /// <summary>
        /// The model options come back as a COM interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ModelOptions GetState_ModelOptions();

        /// <summary>
        /// This returns a layer iterator interface, separate from the indexed layer drawing order
        /// above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerIterator LayerColorIterator();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShadowsInPCB();

        void SetState_ShadowsInPCB([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AmbiguityMenu();

        void SetState_AmbiguityMenu([MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetState_AmbiguityThreshold();

        void SetState_AmbiguityThreshold(int argValue);

        /// <summary>
        /// The highlight and filtered-object blends and the background mask level are plain ints.
        /// The interface places no range on them.
        /// </summary>
        int GetState_HighlightObjectsBlend();

        void SetState_HighlightObjectsBlend(int argValue);

        int GetState_FilteredObjectsBlend();

        void SetState_FilteredObjectsBlend(int argValue);

        int GetState_BackgroundMaskLevel();

        void SetState_BackgroundMaskLevel(int argValue);

        /// <summary>
        /// The dimension-line, selection, route guide and highlight colours are read as a group
        /// here and then set as a group in the same order.
        /// </summary>
        uint GetState_FirstDimensionLine();

        uint GetState_SecondDimensionLine();

        uint GetState_AreaRectangleSelectionColor();

        uint GetState_TouchRectangleSelectionColor();

        uint GetState_RouteGuideColor();

        uint GetState_HighlightColor();

        void SetState_FirstDimensionLine(uint argValue);

        void SetState_SecondDimensionLine(uint argValue);

        void SetState_AreaRectangleSelectionColor(uint argValue);

        void SetState_TouchRectangleSelectionColor(uint argValue);

        void SetState_RouteGuideColor(uint argValue);

        void SetState_HighlightColor(uint argValue);

        uint GetState_WaivedDRCErrorColor();

        void SetState_WaivedDRCErrorColor(uint argValue);

        uint GetState_WaivedViolationColor();

        void SetState_WaivedViolationColor(uint argValue);

        TVertexAction GetState_DragVertexAction();

        void SetState_DragVertexAction(TVertexAction argValue);

        int GetState_PadEntryStability();

        void SetState_PadEntryStability(int argValue);

        THuggingStyle GetState_HuggingStyle();

        void SetState_HuggingStyle(THuggingStyle argValue);

        /// <summary>
        /// The miter size and minimum arc size are doubles, unlike most sizes in this interface,
        /// which are ints.
        /// </summary>
        double GetState_MiterSize();

        void SetState_MiterSize(double argValue);

        double GetState_MinimumArcSize();

        void SetState_MinimumArcSize(double argValue);

        /// <summary>
        /// This returns a routing options page interface rather than a single value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_RoutingOptionsPage GetOptionsForGlossRetrace();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ComponentLockPrimitives();

        void SetState_ComponentLockPrimitives([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AutoNecking();

        void SetState_AutoNecking([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ContextDependentColors();

        void SetState_ContextDependentColors([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BodyPlacement_UseVertices();

        void SetState_BodyPlacement_UseVertices([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BodyPlacement_UseSnapPoints();

        void SetState_BodyPlacement_UseSnapPoints([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The result is a plain object marshalled from an interface pointer. A caller casts it to
        /// the interface it needs, which performs a COM QueryInterface and throws
        /// InvalidCastException if that interface is unsupported.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetState_HeadsUpOptions();

        /// <summary>
        /// No setter for this flag is declared in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseDirectX();

        /// <summary>
        /// These two parameterless DoNotUse_ entries hold their slots. Removing either one would
        /// move the accordion getters and everything after them.
        /// </summary>
        void DoNotUse_RecheckStateID_LayerColors_2();

        void DoNotUse_LayerColorsHaveChanged_3();

        /// <summary>
        /// The layer sorting value and the accordion settings are getters only in this interface.
        /// The gap is an int and the ratio is a double.
        /// </summary>
        int GetState_LayersSorting();

        int GetState_AccordionGap();

        double GetState_AccordionMitterRadiusRatio();

        TAccordionStyle GetState_AccordionStyle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowWIPOnEditor();

        /// <summary>
        /// The one-byte flag is also marked [In], as it is on the other late setters that carry
        /// that attribute.
        /// </summary>
        void SetState_ShowWIPOnEditor([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// The four comparison colours are read as a group and then set as a group in the same
        /// order.
        /// </summary>
        uint GetState_ComparisonNotChangedColor();

        uint GetState_ComparisonModifiedColor();

        uint GetState_ComparisonAddedColor();

        uint GetState_ComparisonRemovedColor();

        void SetState_ComparisonNotChangedColor(uint argValue);

        void SetState_ComparisonModifiedColor(uint argValue);

        void SetState_ComparisonAddedColor(uint argValue);

        void SetState_ComparisonRemovedColor(uint argValue);

        /// <summary>
        /// Both texture paths are strings and are read-only here.
        /// </summary>
        string GetState_OverrideTexturePath();

        string GetState_ViolationTexturePath();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HighlightDuringEditing();

        void SetState_HighlightDuringEditing([MarshalAs(UnmanagedType.I1), In] bool argValue);

        uint GetState_LiveHighlightingColor();

        void SetState_LiveHighlightingColor(uint argValue);

        /// <summary>
        /// The locked-texture mode is an enumeration, and its setter marks the value as input.
        /// </summary>
        TShowLockedTextureKind GetState_ShowLockedTexture();

        void SetState_ShowLockedTexture([In] TShowLockedTextureKind argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseAntialiasing();

        void SetState_UseAntialiasing([MarshalAs(UnmanagedType.I1), In] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseAnimation();

        void SetState_UseAnimation([MarshalAs(UnmanagedType.I1), In] bool argValue);

        uint GetState_BoardCursorColor();

        /// <summary>
        /// This is the last slot, so any later member goes below it.
        /// </summary>
        void SetState_BoardCursorColor(uint argValue);
    }
}
