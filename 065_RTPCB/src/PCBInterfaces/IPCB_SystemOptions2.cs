/*
 * Declares a COM interface, based only on IUnknown, through which managed code reads and writes a
 * large set of editor option values held by the object that implements it. Most members are
 * GetState_/SetState_ pairs. Keyed accessors take a layer, object kind, unit or index as their
 * first argument. The six members at the top are declared only here, and every later one is
 * redeclared with new from the base interfaces. The runtime builds an IUnknown interface's method
 * table only from the members written in that interface, in the order they are written. Values
 * cross as enums, ints, single-byte booleans, floats, doubles, 32-bit colours, strings,
 * caller-sized text buffers and interface pointers.
 */
using Melnotro.Dxp.Interfaces.Basic.Attributes;
using RT_PCB;
using Melnotro.Dxp.Interfaces.Framework.Document;
using rt_basic;
using IPluginManager = Melnotro.Dxp.Interfaces.PlugIn.IPluginManager;
using System.Runtime.InteropServices;
using System.Text;
using Basic;
using Melnotro.Dxp.Interfaces.PlugIn;
#nullable disable warnings

namespace PCBInterfaces {
    /// <summary>
    /// InterfaceIsIUnknown gives callers a plain vtable interface with no IDispatch late binding.
    /// The Guid is the IID used when the runtime queries the COM object for this interface. If it
    /// is changed, it no longer matches an implementation that answers to the current value.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BBBC73CB-3F83-43A3-B148-4E8B2528D8BF")]
    public interface IPCB_SystemOptions2 : IPCB_SystemOptions, IPCB_AbstractOptions {

        /// <summary>
        /// Slots 0 to 2 belong to QueryInterface, AddRef and Release, so this member takes slot 3
        /// and each member below takes the next slot in written order. Calls are bound by position.
        /// Inserting, removing or reordering any member here moves every later call onto a
        /// different slot of the implementation.
        /// </summary>
        TOptionsObjectId GetState_ObjectID();

        /// <summary>
        /// This takes the same TOptionsObjectId type that GetState_ObjectID returns, so a value
        /// read from one can be passed straight back to the other.
        /// </summary>
        void SetState_ObjectID(TOptionsObjectId argOId);

        /// <summary>
        /// With LPWStr, the StringBuilder crosses as a UTF-16 buffer whose length comes from the
        /// builder's Capacity. For an import, the builder's current text is what the callee
        /// receives, with argDisplayUnit passed beside it as a plain TUnit value.
        /// </summary>
        void Import_FromParameters(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        /// <summary>
        /// A StringBuilder parameter is marshaled in and out by default. The callee writes into the
        /// buffer, and the text up to the first null is copied back into the builder. The caller
        /// must set Capacity large enough before the call, because that is the only room the callee
        /// is given.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        /// <summary>
        /// This has the same signature as Import_FromParameters, and no version argument exists.
        /// The variant applied is chosen only by which slot is called.
        /// </summary>
        void Import_FromParameters_Version4(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        /// <summary>
        /// Like Export_ToParameters, this depends on the caller setting the builder's Capacity
        /// before the call.
        /// </summary>
        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        /// <summary>
        /// This third import variant also differs from the other two only by slot, so calls to the
        /// three cannot be told apart by their arguments.
        /// </summary>
        void Import_FromParameters_Version3(TUnit argDisplayUnit, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        /// <summary>
        /// The same Capacity requirement as the other two exports applies here.
        /// </summary>
        void Export_ToParameters_Version3([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);
        
        //
        // Summary:
        //     OPTIONS
        new nint I_ObjectAddress();

        //
        // Summary:
        //     EDITING
        new int GetState_UndoRedoStackSize();

        //
        // Summary:
        //     DISPLAY
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_SingleLayerMode();

        /// <summary>
        /// This bool, like every bool return below it, carries I1, so it crosses as one byte with
        /// nonzero meaning true. Without the attribute, the marshaler would expect the four-byte
        /// Win32 BOOL default instead. new hides the same-named member from the base interfaces, so
        /// a call made through this interface uses this interface's own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_LockPreRoutes();

        /// <summary>
        /// The draw mode is looked up per TObjectId, so each object kind has its own value.
        /// SetState_DrawMode takes the same key before the new value.
        /// </summary>
        new TDrawMode GetState_DrawMode(TObjectId argOId);

        new TFromToDisplayMode GetState_FromTosDisplayMode();

        /// <summary>
        /// This reuses the TFromToDisplayMode enum from the getter above rather than a type of its
        /// own.
        /// </summary>
        new TFromToDisplayMode GetState_PadTypesDisplayMode();

        new int GetState_DraftTrackThreshold();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_CleanRedraw();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowInvisibleObjects();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DisplaySpecialStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_RedrawLayerOnToggle();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_UseNetColorForHighlight();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_HighlightFull();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowAllPrimitivesInHighlightedNets();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_UseTransparent();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_UseDithered();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowPadNets();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowPadNumbers();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowTestPoints();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowViaNets();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowViaSpan();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowStatusInfo();

        /// <summary>
        /// This is an int interval passed as a raw 32-bit value. No unit or range is declared here.
        /// </summary>
        new int GetState_ShowStatusInterval();

        new TGraphicsCursor GetState_BoardCursorType();

        new int GetState_TextToRectSize();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_AutoPan();

        /// <summary>
        /// This reads one TV7_Layer entry at position argI. The list is meant to be read together
        /// with the count returned by GetState_LayerDrawingOrderCount, which is declared next.
        /// </summary>
        new TV7_Layer GetState_LayerDrawingOrder(int argI);

        new int GetState_LayerDrawingOrderCount();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Paste_InSameClass();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Paste_OnSameLayer();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Paste_InSameNet();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Paste_HasSameDesignator();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_RepeatRotateItem();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_RepeatCircular();

        /// <summary>
        /// Repeat distances and angles are four-byte floats, while RotationStep and the routing
        /// sizes further down are eight-byte doubles. Mixing the two types narrows or widens the
        /// values.
        /// </summary>
        new float GetState_RepeatDegrees();

        new float GetState_RepeatX();

        new float GetState_RepeatY();

        /// <summary>
        /// X and Y each have their own TUnit accessor, so the two axes can carry different units.
        /// Reading a RepeatX or RepeatY value means reading its matching unit too.
        /// </summary>
        new TUnit GetState_RepeatXUnit();

        new TUnit GetState_RepeatYUnit();

        new int GetState_RepeatCountDefault();

        /// <summary>
        /// A string with no MarshalAs uses the COM default, which is a BSTR. The marshaler copies
        /// it into a managed string and frees the native one after the call.
        /// </summary>
        new string GetState_RepeatInc();
        
        /// <summary>
        /// Each of the four ports has its own getter that returns TSerialParameters by value,
        /// rather than one call indexed by port number.
        /// </summary>
        new TSerialParameters GetState_Com1Parameters();

        new TSerialParameters GetState_Com2Parameters();

        new TSerialParameters GetState_Com3Parameters();

        new TSerialParameters GetState_Com4Parameters();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_CheckPatterns();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_CheckComments();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_NetlistReportFile();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_NetlistReportDialog();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DeleteUnconnectedComps();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DeleteUnconnectedPrims();
        
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_GlobalEditIncludeArcsWithTracks();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ValidateOnLoad();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_SaveDefs();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DoOnlineDRC();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_LoopRemoval();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_UseSmartTrackEnds();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DeleteDeadEnds();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_QuestionDelete();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_QuestionGlobalChange();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_QuestionDrag();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_NearestComponent();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_RemoveDuplicatesOnOutput();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DuplicateDesignatorsAllowed();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_AutoVia();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_SnapToCentre();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ReportsCSV();

        //
        // Summary:
        //     SELCTION OPTIOANS
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ClickClearsSelection();

        /// <summary>
        /// This flag is looked up per TObjectId in the same way as GetState_DrawMode.
        /// SetState_HoldShiftToSelectObjectId takes the same key first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_HoldShiftToSelectObjectId(TObjectId argOId);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_MustHoldShiftToSelect();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DoubleClickRunsInspector();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DefaultPrimsPermanent();

        //
        // Summary:
        //     OPTIONS
        new TPcbDragMode GetState_DragMode();

        /// <summary>
        /// The step is an eight-byte double, unlike the float repeat values.
        /// </summary>
        new double GetState_RotationStep();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_OnlySelectVisible();

        new int GetState_PlaceShoveDepth();

        //
        // Summary:
        //     DISPLAY
        new uint GetState_LayerColors(TV6_Layer argL);

        /// <summary>
        /// Colours are keyed by two separate layer enums, TV6_Layer in GetState_LayerColors and
        /// TV7_Layer here, each with its own slot. The uint colour is passed as a raw 32-bit value
        /// and is not interpreted by this declaration.
        /// </summary>
        new uint GetState_LayerColors_V7(TV7_Layer argL);

        new TAutoPanMode GetState_AutoPanMode();

        new int GetState_AutoPanSmallStep();

        new int GetState_AutoPanLargeStep();

        new TAutoPanUnit GetState_AutoPanUnit();

        new int GetState_AutoPanSpeed();

        //
        // Summary:
        //     GLOBAL EDITING
        new TInteractiveRouteMode GetState_InteractiveRouteMode();

        //
        // Summary:
        //     POLYGONS
        new int GetState_PolygonThreshold();

        /// <summary>
        /// The repour setting is an enum and is separate from the int threshold declared just above
        /// it.
        /// </summary>
        new TPolygonRepourMode GetState_PolygonRepour();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PlowThroughPolygons();

        //
        // Summary:
        //     OTHER
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ProtectLockedPrimitives();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ConfirmSelectionMemoryClear();

        new TComponentMoveKind GetState_ComponentMoveKind();

        //
        // Summary:
        //     SUBDOCUMENT
        new TSameNamePadstackReplacementMode GetState_SameNamePadstackReplacementMode();

        /// <summary>
        /// This returns the same TSameNamePadstackReplacementMode enum as the replacement-mode
        /// getter above, so both settings share one set of values.
        /// </summary>
        new TSameNamePadstackReplacementMode GetState_PadstackUpdateFromGlobalsOnLoad();

        //
        // Summary:
        //     ADVANCED PLACEMENT
        new TPlaneDrawMode GetState_PlaneDrawMode();

        //
        // Summary:
        //     DOCUMENT DEFAULTS OPTIONS
        new uint GetState_BoardAreaColor();

        /// <summary>
        /// Each board, sheet and workspace colour is a separate uint slot passed through unchanged.
        /// </summary>
        new uint GetState_BoardLineColor();

        new uint GetState_SheetAreaColor();

        new uint GetState_SheetLineColor();

        new uint GetState_WorkspaceColor1();

        new uint GetState_WorkspaceColor2();

        /// <summary>
        /// Font names cross as COM default strings, like GetState_RepeatInc.
        /// </summary>
        new string GetState_DefaultTTFont();

        new string GetState_PadViaFontName();

        new uint GetState_PadViaFontColor();

        /// <summary>
        /// The style is returned as a TFontStyles value, separate from the font name, colour and
        /// size accessors around it.
        /// </summary>
        new TFontStyles GetState_PadViaFontStyle();

        new int GetState_PadViaMinFontSize();

        new uint GetState_PadViaFontBkColor();

        new int GetState_MinPadViaObjectSizeInPixels();

        new TLayerNameDisplayMode GetState_LayerNameDisplayMode();

        //
        // Summary:
        //     TRANSFORMATIONS OPTIONS
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_SmartComponentSnap();

        //
        // Summary:
        //     SNAP TO ROOM HOTSPOTS
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_SnapToRoomHotSpots();

        //
        // Summary:
        //     CONTROL DRC OVERLAY RULE SET
        new TRuleSet GetState_ShowDRCViolationsOverlayRuleSet();

        //
        // Summary:
        //     OPTIONS
        new void SetState_UndoRedoStackSize(int argValue);

        //
        // Summary:
        //     DISPLAY
        new void SetState_SingleLayerMode([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// From here on, the setters mirror the getters above in the same grouping. Bool parameters
        /// also carry I1 so that one byte is written.
        /// </summary>
        new void SetState_LockPreRoutes([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The key comes first and the value second, matching the one-argument getter.
        /// </summary>
        new void SetState_DrawMode(TObjectId argOId, TDrawMode argValue);

        new void SetState_FromTosDisplayMode(TFromToDisplayMode argValue);

        new void SetState_PadTypesDisplayMode(TFromToDisplayMode argValue);

        new void SetState_DraftTrackThreshold(int argValue);

        new void SetState_CleanRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ShowInvisibleObjects([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_DisplaySpecialStrings([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_RedrawLayerOnToggle([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_UseNetColorForHighlight([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_HighlightFull([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ShowAllPrimitivesInHighlightedNets([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_UseTransparent([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_UseDithered([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ShowPadNets([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ShowPadNumbers([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ShowTestPoints([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ShowViaNets([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ShowViaSpan([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ShowStatusInfo([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ShowStatusInterval(int argValue);

        new void SetState_BoardCursorType(TGraphicsCursor argValue);

        new void SetState_TextToRectSize(int argValue);

        new void SetState_AutoPan([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This writes the TV7_Layer at index argI. It pairs with the indexed getter and the count
        /// accessors.
        /// </summary>
        new void SetState_LayerDrawingOrder(int argI, TV7_Layer argValue);

        /// <summary>
        /// This is the count setter for the drawing-order list. Its single int parameter keeps the
        /// name argI.
        /// </summary>
        new void SetState_LayerDrawingOrderCount(int argI);

        new void SetState_Paste_InSameClass([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_Paste_OnSameLayer([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_Paste_InSameNet([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_Paste_HasSameDesignator([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_RepeatRotateItem([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_RepeatCircular([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_RepeatDegrees(float argValue);

        new void SetState_RepeatX(float argValue);

        new void SetState_RepeatY(float argValue);

        new void SetState_RepeatXUnit(TUnit argValue);

        new void SetState_RepeatYUnit(TUnit argValue);

        new void SetState_RepeatCountDefault(int argValue);

        /// <summary>
        /// The string parameter is marshaled as a BSTR that exists only for the duration of the
        /// call.
        /// </summary>
        new void SetState_RepeatInc(string argValue);

        /// <summary>
        /// The TSerialParameters struct is passed by value, so the callee receives a copy.
        /// </summary>
        new void SetState_Com1Parameters(TSerialParameters argValue);

        new void SetState_Com2Parameters(TSerialParameters argValue);

        new void SetState_Com3Parameters(TSerialParameters argValue);

        new void SetState_Com4Parameters(TSerialParameters argValue);

        new void SetState_CheckPatterns([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_CheckComments([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_NetlistReportFile([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_NetlistReportDialog([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_DeleteUnconnectedComps([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_DeleteUnconnectedPrims([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_GlobalEditIncludeArcsWithTracks([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ValidateOnLoad([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_SaveDefs([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_DoOnlineDRC([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_LoopRemoval([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_UseSmartTrackEnds([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_DeleteDeadEnds([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_QuestionDelete([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_QuestionGlobalChange([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_QuestionDrag([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_NearestComponent([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_RemoveDuplicatesOnOutput([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_DuplicateDesignatorsAllowed([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_AutoVia([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_SnapToCentre([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ReportsCSV([MarshalAs(UnmanagedType.I1)] bool argValue);

        //
        // Summary:
        //     SELCTION OPTIOANS
        new void SetState_ClickClearsSelection([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The flag is set per object kind, with the TObjectId key first and the I1 bool value
        /// second.
        /// </summary>
        new void SetState_HoldShiftToSelectObjectId(TObjectId argOId, [MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_MustHoldShiftToSelect([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_DoubleClickRunsInspector([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_DefaultPrimsPermanent([MarshalAs(UnmanagedType.I1)] bool argValue);

        //
        // Summary:
        //     OPTIONS
        new void SetState_DragMode(TPcbDragMode argValue);

        /// <summary>
        /// The double parameter matches the width of GetState_RotationStep.
        /// </summary>
        new void SetState_RotationStep(double argValue);

        new void SetState_OnlySelectVisible([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_PlaceShoveDepth(int argValue);

        //
        // Summary:
        //     DISPLAY
        new void SetState_LayerColors(TV6_Layer argL, uint argValue);

        /// <summary>
        /// The two colour setters are keyed by TV6_Layer and TV7_Layer respectively, mirroring the
        /// two getters.
        /// </summary>
        new void SetState_LayerColors_V7(TV7_Layer argL, uint argValue);

        new void SetState_AutoPanMode(TAutoPanMode argValue);

        new void SetState_AutoPanSmallStep(int argValue);

        new void SetState_AutoPanLargeStep(int argValue);

        new void SetState_AutoPanUnit(TAutoPanUnit argValue);

        new void SetState_AutoPanSpeed(int argValue);

        //
        // Summary:
        //     GLOBAL EDITING
        new void SetState_InteractiveRouteMode(TInteractiveRouteMode argValue);

        //
        // Summary:
        //     POLYGONS
        new void SetState_PolygonThreshold(int argValue);

        new void SetState_PolygonRepour(TPolygonRepourMode argValue);

        new void SetState_PlowThroughPolygons([MarshalAs(UnmanagedType.I1)] bool argValue);

        //
        // Summary:
        //     OTHER
        new void SetState_ProtectLockedPrimitives([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ConfirmSelectionMemoryClear([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ComponentMoveKind(TComponentMoveKind argValue);

        //
        // Summary:
        //     SUBDOCUMENT
        new void SetState_SameNamePadstackReplacementMode(TSameNamePadstackReplacementMode argValue);

        /// <summary>
        /// This takes the same enum type as the replacement-mode setter above it.
        /// </summary>
        new void SetState_PadstackUpdateFromGlobalsOnLoad(TSameNamePadstackReplacementMode argValue);

        //
        // Summary:
        //     ADVANCED PLACEMENT
        new void SetState_PlaneDrawMode(TPlaneDrawMode argValue);

        //
        // Summary:
        //     DOCUMENT DEFAULTS OPTIONS
        new void SetState_BoardAreaColor(uint argValue);

        new void SetState_BoardLineColor(uint argValue);

        new void SetState_SheetAreaColor(uint argValue);

        new void SetState_SheetLineColor(uint argValue);

        new void SetState_WorkspaceColor1(uint argValue);

        new void SetState_WorkspaceColor2(uint argValue);

        /// <summary>
        /// The font name crosses as a BSTR.
        /// </summary>
        new void SetState_DefaultTTFont(string argValue);

        new void SetState_PadViaFontName(string argValue);

        new void SetState_PadViaFontColor(uint argValue);

        new void SetState_PadViaFontStyle(TFontStyles argValue);

        new void SetState_PadViaMinFontSize(int argValue);

        new void SetState_PadViaFontBkColor(uint argValue);

        new void SetState_MinPadViaObjectSizeInPixels(int argValue);

        new void SetState_LayerNameDisplayMode(TLayerNameDisplayMode argValue);

        //
        // Summary:
        //     TRANSFORMATIONS OPTIONS
        new void SetState_SmartComponentSnap([MarshalAs(UnmanagedType.I1)] bool argValue);

        //
        // Summary:
        //     SNAP TO ROOM HOTSPOTS
        new void SetState_SnapToRoomHotSpots([MarshalAs(UnmanagedType.I1)] bool argValue);

        //
        // Summary:
        //     CONTROL DRC OVERLAY RULE SET
        new void SetState_ShowDRCViolationsOverlayRuleSet([In] ref TRuleSet argValue);

        /// <summary>
        /// Both INI methods take no arguments, so the source and destination are decided by the
        /// implementing object and not by the caller.
        /// </summary>
        new void Import_FromIniFile();

        new void Export_ToIniFile();

        new uint GetState_OriginMarkerColor();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowComponentRefPoint();

        new uint GetState_ComponentRefPointColor();

        new void SetState_OriginMarkerColor(uint argValue);

        new void SetState_ShowComponentRefPoint([MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetState_ComponentRefPointColor(uint argValue);

        /// <summary>
        /// The digit count is set per TUnit. [In] on a by-value int matches the default direction
        /// and does not change how the value is marshaled.
        /// </summary>
        new void SetState_FractionalDigits(TUnit argUnit, [In] int argDigits);

        /// <summary>
        /// This reads back the per-unit digit count using the same TUnit key as the setter.
        /// </summary>
        new int GetState_FractionalDigits(TUnit argUnit);

        /// <summary>
        /// An interface-typed return comes back wrapped in a runtime callable wrapper. That wrapper
        /// holds a COM reference until it is released or garbage-collected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_ModelOptions GetState_ModelOptions();

        /// <summary>
        /// This returns an IPCB_LayerIterator object rather than a plain value, and it is wrapped
        /// in the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerIterator LayerColorIterator();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShadowsInPCB();

        new void SetState_ShadowsInPCB([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_AmbiguityMenu();

        new void SetState_AmbiguityMenu([MarshalAs(UnmanagedType.I1)] bool argValue);

        new int GetState_AmbiguityThreshold();

        new void SetState_AmbiguityThreshold(int argValue);

        /// <summary>
        /// The blend and mask-level values are raw ints with a getter and setter each. No range is
        /// enforced by this declaration.
        /// </summary>
        new int GetState_HighlightObjectsBlend();

        new void SetState_HighlightObjectsBlend(int argValue);

        new int GetState_FilteredObjectsBlend();

        new void SetState_FilteredObjectsBlend(int argValue);

        new int GetState_BackgroundMaskLevel();

        new void SetState_BackgroundMaskLevel(int argValue);

        /// <summary>
        /// The dimension, selection, route-guide and highlight colours are uint getters. Their
        /// setters follow in the same order.
        /// </summary>
        new uint GetState_FirstDimensionLine();

        new uint GetState_SecondDimensionLine();

        new uint GetState_AreaRectangleSelectionColor();

        new uint GetState_TouchRectangleSelectionColor();

        new uint GetState_RouteGuideColor();

        new uint GetState_HighlightColor();

        new void SetState_FirstDimensionLine(uint argValue);

        new void SetState_SecondDimensionLine(uint argValue);

        new void SetState_AreaRectangleSelectionColor(uint argValue);

        new void SetState_TouchRectangleSelectionColor(uint argValue);

        new void SetState_RouteGuideColor(uint argValue);

        new void SetState_HighlightColor(uint argValue);

        new uint GetState_WaivedDRCErrorColor();

        new void SetState_WaivedDRCErrorColor(uint argValue);

        new uint GetState_WaivedViolationColor();

        new void SetState_WaivedViolationColor(uint argValue);

        new TVertexAction GetState_DragVertexAction();

        new void SetState_DragVertexAction(TVertexAction argValue);

        new int GetState_PadEntryStability();

        new void SetState_PadEntryStability(int argValue);

        new THuggingStyle GetState_HuggingStyle();

        new void SetState_HuggingStyle(THuggingStyle argValue);

        /// <summary>
        /// Miter size and minimum arc size are doubles, each with its own get/set pair.
        /// </summary>
        new double GetState_MiterSize();

        new void SetState_MiterSize(double argValue);

        new double GetState_MinimumArcSize();

        new void SetState_MinimumArcSize(double argValue);

        /// <summary>
        /// This returns another interface, IPCB_RoutingOptionsPage, that is wrapped in a runtime
        /// callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_RoutingOptionsPage GetOptionsForGlossRetrace();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ComponentLockPrimitives();

        new void SetState_ComponentLockPrimitives([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_AutoNecking();

        new void SetState_AutoNecking([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ContextDependentColors();

        new void SetState_ContextDependentColors([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_BodyPlacement_UseVertices();

        new void SetState_BodyPlacement_UseVertices([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_BodyPlacement_UseSnapPoints();

        new void SetState_BodyPlacement_UseSnapPoints([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The return type is object marshaled as an interface pointer. Casting the result to a
        /// specific interface makes the runtime perform a QueryInterface on it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetState_HeadsUpOptions();

        /// <summary>
        /// Only a getter is declared for this setting, and no matching setter appears in this
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_UseDirectX();

        /// <summary>
        /// These two DoNotUse_ members take no arguments and return nothing. They still occupy
        /// slots, and every member after them depends on those slots staying in place.
        /// </summary>
        new void DoNotUse_RecheckStateID_LayerColors_2();

        new void DoNotUse_LayerColorsHaveChanged_3();

        /// <summary>
        /// The accordion values and the layer sorting value have getters only here. The accordion
        /// ratio is a double, while the gap and the sorting value are ints.
        /// </summary>
        new int GetState_LayersSorting();

        new int GetState_AccordionGap();

        new double GetState_AccordionMitterRadiusRatio();

        new TAccordionStyle GetState_AccordionStyle();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_ShowWIPOnEditor();

        /// <summary>
        /// [In] on the I1 bool makes the default input direction explicit. The value still crosses
        /// as one byte.
        /// </summary>
        new void SetState_ShowWIPOnEditor([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// The four comparison colours are uint getters. The setters are grouped after them in the
        /// same order.
        /// </summary>
        new uint GetState_ComparisonNotChangedColor();

        new uint GetState_ComparisonModifiedColor();

        new uint GetState_ComparisonAddedColor();

        new uint GetState_ComparisonRemovedColor();

        new void SetState_ComparisonNotChangedColor(uint argValue);

        new void SetState_ComparisonModifiedColor(uint argValue);

        new void SetState_ComparisonAddedColor(uint argValue);

        new void SetState_ComparisonRemovedColor(uint argValue);

        /// <summary>
        /// Both texture paths are read-only strings returned as COM default BSTRs.
        /// </summary>
        new string GetState_OverrideTexturePath();

        new string GetState_ViolationTexturePath();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_HighlightDuringEditing();

        new void SetState_HighlightDuringEditing([MarshalAs(UnmanagedType.I1), In] bool argValue);

        new uint GetState_LiveHighlightingColor();

        new void SetState_LiveHighlightingColor(uint argValue);

        /// <summary>
        /// This returns the TShowLockedTextureKind enum. Its setter marks the parameter [In], which
        /// is the default direction for a by-value argument.
        /// </summary>
        new TShowLockedTextureKind GetState_ShowLockedTexture();

        new void SetState_ShowLockedTexture([In] TShowLockedTextureKind argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_UseAntialiasing();

        new void SetState_UseAntialiasing([MarshalAs(UnmanagedType.I1), In] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_UseAnimation();

        new void SetState_UseAnimation([MarshalAs(UnmanagedType.I1), In] bool argValue);

        new uint GetState_BoardCursorColor();

        /// <summary>
        /// This is the last slot. A member appended after it leaves every earlier slot where it is,
        /// while adding one anywhere above shifts the rest.
        /// </summary>
        new void SetState_BoardCursorColor(uint argValue);
    }
}
