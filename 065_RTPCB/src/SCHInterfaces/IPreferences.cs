/*
 * Declares a COM contract through which callers on either side of interop read and change a large
 * set of settings held by whatever object implements it, managed or native. Most settings are a
 * Get_/Set_ pair over one value: a color as uint, an int, a one-byte bool, an enum, a TSize or a
 * BSTR string. Some pairs take a key first, such as an object id, a sheet style, an error level or
 * a unit system. Whole-state transfer runs through a parameter string, a user import and INI
 * export and import via caller-supplied reader and writer objects. Grid presets are a separate
 * list for each unit system, with a current index.
 */
using RT_ClientServerInterface;
using RT_MouseConfigurationOptions;
using RT_Workspace;
using Rt_Schematic;
using System.Runtime.InteropServices;
using System.Text;
using rt_basic;
using TLibraryScope = rt_basic.TLibraryScope;
using TSize = Rt_Schematic.TSize;

namespace SCHInterfaces
{
    /// <summary>
    /// ComVisible exposes the interface to COM, InterfaceIsIUnknown makes it a vtable-only
    /// interface derived from IUnknown with no IDispatch, and the Guid is its interface id. Callers
    /// bind by that id and by slot position, so the declaration order below is the binary layout.
    /// Inserting, removing or reordering a member shifts every later slot and breaks any caller or
    /// implementation built against the current order. Each method travels as an HRESULT call whose
    /// declared return is the retval, and the interop layer maps failures between HRESULTs and
    /// exceptions.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6F761019-8FDC-4E90-B70F-A47ADDD3AF79")]
    public interface IPreferences
    {
        /// <summary>
        /// The StringBuilder is marshaled as LPWStr, so the other side sees a writable
        /// null-terminated UTF-16 buffer sized by the builder's capacity. The I1 return sends the
        /// bool as one byte instead of the four-byte default, as on every bool marked I1 in this
        /// interface, and both sides must agree on that size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParameters);

        /// <summary>
        /// Takes no arguments and returns only a one-byte success flag, so where the imported
        /// values come from is left to the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        void ReportUsageStatistics();

        void RegisterMessageListener();

        /// <summary>
        /// Colors cross as raw uint values. This interface fixes no channel layout, so a caller
        /// must pack them the way the implementation reads them.
        /// </summary>
        uint Get_SelectionColor();

        uint Get_MultiSelectionColor();

        uint Get_ResizeColor();

        uint Get_TranslateRotateColor();

        uint Get_VisibleGridColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_VisibleGridColorSetByUser();

        /// <summary>
        /// Enum-typed getters and setters pass the enum's underlying integer, so the numeric values
        /// of TVisibleGrid and the other enums here must match on both sides.
        /// </summary>
        TVisibleGrid Get_VisibleGridStyle();

        TCursorShape Get_GraphicsCursorStyle();

        TDratatiaFootPrint Get_DratatiaFootPrint();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_SnapToCenter();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_UseDratatiaPortWidth();

        /// <summary>
        /// Time, count and the other int settings carry no declared unit or range, so any limit or
        /// clamping rests with the implementation.
        /// </summary>
        int Get_AutoBackupTime();

        int Get_AutoBackupFileCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_SelectionReference();

        int Get_UndoRedoStackSize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_GroupUndo();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ExpandComponentDesignators();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ExpandNetLabelsText();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ExpandPortsName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ExpandSheetNumber();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ExpandDocumentNumber();

        /// <summary>
        /// The five superscript getters share the TSuperscriptMode enum, each for a different kind
        /// of text, and each has its own setter further down.
        /// </summary>
        TSuperscriptMode Get_SuperscriptDesignator();

        TSuperscriptMode Get_SuperscriptNetLabel();

        TSuperscriptMode Get_SuperscriptPort();

        TSuperscriptMode Get_SuperscriptSheetNumber();

        TSuperscriptMode Get_SuperscriptDocumentNumber();

        int Get_PhysicalViewDimLevel();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DisplayNameSpecialString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ConvertSpecialStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_MaintainOrthogonal();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DisplayPrinterFonts();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AutoZoom();

        int Get_HotSpotGridDistance();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_SnapToHotSpot();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_BreakWiresAtAutojunctions();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_OptimizePolylines();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ComponentsCutWires();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AddTemplateToClipBoard();

        TAutoPanStyle Get_AutoPanStyle();

        int Get_AutoPanJumpDistance();

        int Get_AutoPanShiftJumpDistance();

        int Get_PinNameMargin();

        int Get_PinNameHorizontalMargin();

        int Get_PinNameVerticalMargin();

        int Get_PinNumberMargin();

        int Get_PinDesignatorVerticalMargin();

        int Get_PinDesignatorHorizontalMargin();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ShowPinDirection();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ShowPortDirection();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_UnconnectedLeft2Right();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_RenderTextUsingGDIP();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ShowSheetEntryDirection();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AutoSheetEntries();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DefaultPrimsPermanent();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_IgnoreSelection();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ClickClearsSelection();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DoubleClickRunsInspector();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ShowPinDesignator();

        /// <summary>
        /// The naming method is a bare int rather than an enum, so the meaning of each value lives
        /// in the implementation. It is paired with the separator string returned next.
        /// </summary>
        int Get_MultiPartNamingMethod();

        /// <summary>
        /// The string crosses as a BSTR; the marshaler converts between it and a managed string,
        /// and a null string maps to a null BSTR, so a caller may receive null as well as empty
        /// text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_MultiPartSeparator();

        int Get_Sensitivity();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_SingleSlashNegation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_RunInPlaceEditing();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_DefaultPowerGndName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_DefaultSignalGndName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_DefaultEarthName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_DefaultTemplateFileName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_BufferedPainting();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Metafile_NoERCMarkers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Metafile_ParameterSets();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Metafile_Probes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Metafile_Blankets();

        /// <summary>
        /// Unlike the neighbouring Metafile flags, this setting is a string, and this interface
        /// does not define its format.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_Metafile_StrNoERCSymbolsToShow();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Metafile_Notes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Metafile_NotesCollapsed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_Metafile_OpenEnds();

        /// <summary>
        /// Both scope getters return enums from different namespaces: TChosenDocumentScope is
        /// resolved through the imports, and TLibraryScope through the alias above.
        /// </summary>
        TChosenDocumentScope Get_DocumentScope();

        TLibraryScope Get_LibraryScope();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ConfirmSelectionMemoryClear();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_LastModelType();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_StringIncA();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_StringIncB();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_StringIncRemoveLeadingZero();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_MarkManualParameters();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_CtrlDbleClickGoesDown();

        /// <summary>
        /// Priority is stored per TObjectId, so this getter needs the id. Its setter
        /// Set_PrimitivePriority takes the id first and then the value.
        /// </summary>
        int Get_PrimitivePriority(TObjectId argId);

        /// <summary>
        /// The five sheet style dimension getters each take the TSheetStyle to look up.
        /// Get_DefaultSheetStyle and Get_DefaultHarnessSheetStyle return that same type, so their
        /// results can be fed straight in. This interface offers no setters for these dimensions.
        /// </summary>
        int Get_SheetStyle_XSize(TSheetStyle argS);

        int Get_SheetStyle_YSize(TSheetStyle argS);

        int Get_SheetStyle_XZones(TSheetStyle argS);

        int Get_SheetStyle_YZones(TSheetStyle argS);

        int Get_SheetStyle_MarginWidth(TSheetStyle argS);

        TPolylineCutterMode Get_PolylineCutterMode();

        int Get_CutterGridSizeMultiple();

        int Get_CutterFixedLength();

        TShowCutterBoxMode Get_ShowCutterBoxMode();

        TShowCutterMarkersMode Get_ShowCutterMarkersMode();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_ActivePage();

        /// <summary>
        /// Returns the object set by value, while Set_HoldShiftToSelectObjectSet takes it as an
        /// [In] ref. The same setting also has a string form through
        /// GetStateString_HoldShiftToSelectObjectId and
        /// SetStateFromString_HoldShiftToSelectObjectId.
        /// </summary>
        TObjectSet Get_HoldShiftToSelectObjectSet();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_MustHoldShiftToSelect();

        /// <summary>
        /// The AF_ group has twelve bool getters from here to Get_AF_EditInPlaceZoomConnection,
        /// plus the int getters Get_AF_DimLevel and Get_AF_ThickenDelay. Each has a matching setter
        /// in the same order further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_PlacementDim();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_PlacementZoom();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_PlacementThicken();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_EditLocationDim();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_EditLocationZoom();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_EditLocationThicken();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_EditPropertyDim();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_EditPropertyZoom();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_EditPropertyThicken();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_EditInPlaceDim();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_EditInPlaceZoomText();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AF_EditInPlaceZoomConnection();

        int Get_AF_DimLevel();

        int Get_AF_ThickenDelay();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ConvertCrossJunctions();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DisplayCrossOvers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ShowHints();

        TSheetStyle Get_DefaultSheetStyle();

        /// <summary>
        /// Violation display and color are stored per TErrorLevel, so both getters take the level.
        /// The setters take the level first and the value second.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ViolationDisplayByLevel(TErrorLevel argLevel);

        uint Get_ViolationColorByLevel(TErrorLevel argLevel);

        /// <summary>
        /// Junction settings come as three triples (size, color and display flag) for wire auto
        /// junctions, bus auto junctions and manual junctions, each with setters in the same order.
        /// </summary>
        TSize Get_WireAutoJunctionsSize();

        uint Get_WireAutoJunctionsColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_WireAutoJunctionsDisplay();

        TSize Get_BusAutoJunctionsSize();

        uint Get_BusAutoJunctionsColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_BusAutoJunctionsDisplay();

        TSize Get_ManualJunctionsSize();

        uint Get_ManualJunctionsColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ManualJunctionsDisplay();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AlwaysDrag();

        /// <summary>
        /// The unit and the unit system are separate settings. This interface has Set_DefaultUnit
        /// but no setter for Get_DefaultUnitSystem. TUnitSystem also selects which grid preset list
        /// the preset methods act on.
        /// </summary>
        TUnit Get_DefaultUnit();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DisplayStringsAsRotated();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_UseIntelligentWirer();

        TUnitSystem Get_DefaultUnitSystem();

        TLibraryAutoZoom Get_LibraryAutoZoom();

        int Get_LibraryAutoZoomPrecision();

        /// <summary>
        /// Returns an interface pointer marshaled as Interface, so the caller gets a wrapper around
        /// the object and not a copy. This interface has no setter for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMouseConfigurationOptions Get_MouseConfigurationOptions();

        TCrossRefSheetStyle Get_CrossRefSheetStyle();

        TCrossRefLocationStyle Get_CrossRefLocationStyle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ProtectGraphicallyLockedObjects();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_AllowDeviceSheetEditing();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_WatermarkDeviceSheet();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_WatermarkReadOnlySheet();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_UseHarnessColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ResetPartsDesignatorsOnPaste();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_RefactorNormalSymbolPath();

        TRefactorNormalSymbolTarget Get_RefactorNormalSymbolTarget();

        TRefactorDeviceSymbolTarget Get_RefactorDeviceSymbolTarget();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DefaultPrimOverridesLibraryComment();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DefaultPrimOverridesLibraryDesignator();

        TSheetStyle Get_DefaultHarnessSheetStyle();

        THarnessLengthUnit Get_HarnessLengthUnit();

        /// <summary>
        /// Setters from here mostly follow the getter order, each as its own slot.
        /// Set_ConvertSpecialStrings and Set_DisplayNameSpecialString appear in the opposite order
        /// to their getters. Binding is by slot, not by name, so that order must be kept as it
        /// stands.
        /// </summary>
        void Set_SelectionColor(uint argValue);

        void Set_MultiSelectionColor(uint argValue);

        void Set_ResizeColor(uint argValue);

        void Set_TranslateRotateColor(uint argValue);

        void Set_VisibleGridColor(uint argValue);

        void Set_VisibleGridColorSetByUser([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_VisibleGridStyle(TVisibleGrid argValue);

        void Set_GraphicsCursorStyle(TCursorShape argValue);

        void Set_DratatiaFootPrint(TDratatiaFootPrint argValue);

        void Set_SnapToCenter([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_UseDratatiaPortWidth([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AutoBackupTime(int argValue);

        void Set_AutoBackupFileCount(int argValue);

        void Set_SelectionReference([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_UndoRedoStackSize(int argValue);

        void Set_GroupUndo([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ExpandComponentDesignators([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ExpandNetLabelsText([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ExpandPortsName([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ExpandSheetNumber([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ExpandDocumentNumber([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_SuperscriptDesignator(TSuperscriptMode argValue);

        void Set_SuperscriptNetLabel(TSuperscriptMode argValue);

        void Set_SuperscriptPort(TSuperscriptMode argValue);

        void Set_SuperscriptSheetNumber(TSuperscriptMode argValue);

        void Set_SuperscriptDocumentNumber(TSuperscriptMode argValue);

        void Set_PhysicalViewDimLevel(int argValue);

        void Set_ConvertSpecialStrings([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DisplayNameSpecialString([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_MaintainOrthogonal([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DisplayPrinterFonts([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AutoZoom([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_HotSpotGridDistance(int argValue);

        void Set_SnapToHotSpot([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_BreakWiresAtAutojunctions([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_OptimizePolylines([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ComponentsCutWires([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AddTemplateToClipBoard([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AutoPanStyle(TAutoPanStyle argValue);

        void Set_AutoPanJumpDistance(int argValue);

        void Set_AutoPanShiftJumpDistance(int argValue);

        void Set_PinNameMargin(int argValue);

        void Set_PinNameHorizontalMargin(int argValue);

        void Set_PinNameVerticalMargin(int argValue);

        void Set_PinNumberMargin(int argValue);

        void Set_PinDesignatorVerticalMargin(int argValue);

        void Set_PinDesignatorHorizontalMargin(int argValue);

        void Set_ShowPinDirection([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ShowPortDirection([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_UnconnectedLeft2Right([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_RenderTextUsingGDIP([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ShowSheetEntryDirection([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AutoSheetEntries([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DefaultPrimsPermanent([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_IgnoreSelection([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ClickClearsSelection([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DoubleClickRunsInspector([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ShowPinDesignator([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_MultiPartNamingMethod(int argValue);

        /// <summary>
        /// A string passed as BStr is converted to a BSTR for the call and released afterwards, so
        /// the receiving side must copy any text it wants to keep.
        /// </summary>
        void Set_MultiPartSeparator([MarshalAs(UnmanagedType.BStr)] string argValue);

        void Set_Sensitivity(int argValue);

        void Set_SingleSlashNegation([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_RunInPlaceEditing([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DefaultPowerGndName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void Set_DefaultSignalGndName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void Set_DefaultEarthName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void Set_DefaultTemplateFileName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void Set_BufferedPainting([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_Metafile_NoERCMarkers([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_Metafile_ParameterSets([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_Metafile_Probes([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_Metafile_Blankets([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_Metafile_StrNoERCSymbolsToShow([MarshalAs(UnmanagedType.BStr)] string argValue);

        void Set_Metafile_Notes([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_Metafile_NotesCollapsed([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_Metafile_OpenEnds([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DocumentScope(TChosenDocumentScope argValue);

        void Set_LibraryScope(TLibraryScope argValue);

        void Set_ConfirmSelectionMemoryClear([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_LastModelType([MarshalAs(UnmanagedType.BStr)] string argValue);

        void Set_StringIncA([MarshalAs(UnmanagedType.BStr)] string argValue);

        void Set_StringIncB([MarshalAs(UnmanagedType.BStr)] string argValue);

        void Set_StringIncRemoveLeadingZero([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_MarkManualParameters([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_CtrlDbleClickGoesDown([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The object id selects which priority is written, matching the keyed getter
        /// Get_PrimitivePriority.
        /// </summary>
        void Set_PrimitivePriority(TObjectId argId, int argValue);

        void Set_PolylineCutterMode(TPolylineCutterMode argValue);

        void Set_CutterGridSizeMultiple(int argValue);

        void Set_CutterFixedLength(int argValue);

        void Set_ShowCutterBoxMode(TShowCutterBoxMode argValue);

        void Set_ShowCutterMarkersMode(TShowCutterMarkersMode argValue);

        void Set_ActivePage([MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The set is passed by reference and marked [In], declaring it input only. The caller
        /// should not rely on seeing changes the callee makes to it.
        /// </summary>
        void Set_HoldShiftToSelectObjectSet([In] ref TObjectSet argValue);

        void Set_MustHoldShiftToSelect([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_PlacementDim([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_PlacementZoom([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_PlacementThicken([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_EditLocationDim([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_EditLocationZoom([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_EditLocationThicken([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_EditPropertyDim([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_EditPropertyZoom([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_EditPropertyThicken([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_EditInPlaceDim([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_EditInPlaceZoomText([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_EditInPlaceZoomConnection([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AF_DimLevel(int argValue);

        void Set_AF_ThickenDelay(int argValue);

        void Set_ConvertCrossJunctions([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DisplayCrossOvers([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ShowHints([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DefaultSheetStyle(TSheetStyle argValue);

        /// <summary>
        /// The level comes first and the value second, mirroring Get_ViolationDisplayByLevel.
        /// Set_ViolationColorByLevel follows the same order.
        /// </summary>
        void Set_ViolationDisplayByLevel(TErrorLevel argLevel, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ViolationColorByLevel(TErrorLevel argLevel, uint argValue);

        void Set_WireAutoJunctionsSize(TSize argValue);

        void Set_WireAutoJunctionsColor(uint argValue);

        void Set_WireAutoJunctionsDisplay([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_BusAutoJunctionsSize(TSize argValue);

        void Set_BusAutoJunctionsColor(uint argValue);

        void Set_BusAutoJunctionsDisplay([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ManualJunctionsSize(TSize argValue);

        void Set_ManualJunctionsColor(uint argValue);

        void Set_ManualJunctionsDisplay([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AlwaysDrag([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DefaultUnit(TUnit argValue);

        void Set_DisplayStringsAsRotated([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_UseIntelligentWirer([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_LibraryAutoZoom(TLibraryAutoZoom argValue);

        void Set_LibraryAutoZoomPrecision(int argValue);

        void Set_CrossRefSheetStyle(TCrossRefSheetStyle argValue);

        void Set_CrossRefLocationStyle(TCrossRefLocationStyle argValue);

        void Set_DefaultHarnessSheetStyle(TSheetStyle argValue);

        void Set_HarnessLengthUnit(THarnessLengthUnit argValue);

        /// <summary>
        /// Every grid preset method names a TUnitSystem, and each unit system has its own list and
        /// its own current index. Indexes given to GridPresetAt and SetCurrentGridPresetIndex refer
        /// to that system's list, whose length GridPresetsCount reports. This declaration sets no
        /// behavior for an index outside that count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGridSetting GetCurrentGridPreset(TUnitSystem argUnit);

        int GetCurrentGridPresetIndex(TUnitSystem argUnit);

        int GridPresetsCount(TUnitSystem argUnit);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGridSetting GridPresetAt(TUnitSystem argUnit, int argnIndex);

        /// <summary>
        /// Returns an IGridSetting for the given unit system. AddGridPreset takes an IGridSetting,
        /// such as one from this call, together with the unit system whose list receives it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGridSetting CreateGridPreset(TUnitSystem argUnit);

        void AddGridPreset(TUnitSystem argUnit, [MarshalAs(UnmanagedType.Interface)] IGridSetting argGridPreset);

        void SetCurrentGridPresetIndex(TUnitSystem argUnit, int argIndex);

        /// <summary>
        /// The one-byte argReverse flag chooses the direction in which the current preset moves
        /// within the given unit system's list.
        /// </summary>
        void ToggleCurrentGridPreset(TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argReverse);

        void FreeAllGridPresets(TUnitSystem argUnit);

        void ClearAllGridPresets(TUnitSystem argUnit);

        /// <summary>
        /// This method takes the TGridPreset first and the unit system second, the reverse of the
        /// other preset methods, which all lead with the unit system.
        /// </summary>
        void SetGridPresetsToDefault(TGridPreset argGridPreset, TUnitSystem argUnit);

        void Set_ProtectGraphicallyLockedObjects([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_AllowDeviceSheetEditing([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_WatermarkDeviceSheet([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_WatermarkReadOnlySheet([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_UseHarnessColor([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_ResetPartsDesignatorsOnPaste([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_RefactorNormalSymbolPath([MarshalAs(UnmanagedType.BStr)] string argValue);

        void Set_RefactorNormalSymbolTarget(TRefactorNormalSymbolTarget argValue);

        void Set_RefactorDeviceSymbolTarget(TRefactorDeviceSymbolTarget argValue);

        void Set_DefaultPrimOverridesLibraryComment([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DefaultPrimOverridesLibraryDesignator([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This string pair carries the hold-shift object selection as text, next to the TObjectSet
        /// getter and setter. This interface does not define the text format, so feed the output of
        /// the getter back into SetStateFromString_HoldShiftToSelectObjectId rather than building
        /// the string by hand.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStateString_HoldShiftToSelectObjectId();

        void SetStateFromString_HoldShiftToSelectObjectId([MarshalAs(UnmanagedType.BStr)] string argString);

        /// <summary>
        /// The drag step uses the aliased TSize type, like the junction sizes.
        /// </summary>
        TSize Get_DragStepSize();

        void Set_DragStepSize(TSize argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DiscretePartsCompactAutoPosition();

        void Set_DiscretePartsCompactAutoPosition([MarshalAs(UnmanagedType.I1)] bool argValue);

        uint Get_WireDragJunctionsColor();

        void Set_WireDragJunctionsColor(uint argValue);

        uint Get_BusDragJunctionsColor();

        void Set_BusDragJunctionsColor(uint argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_SpatialAnalysisDuringDragging();

        void Set_SpatialAnalysisDuringDragging([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_NetColorOverride();

        void Set_NetColorOverride([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DisplayOpenEnds();

        void Set_DisplayOpenEnds([MarshalAs(UnmanagedType.I1)] bool argValue);

        uint Get_OpenEndsColor();

        void Set_OpenEndsColor(uint argValue);

        /// <summary>
        /// Takes one uint color and returns another uint color, and it has no setter. The parameter
        /// name is used as written.
        /// </summary>
        uint SmartVisibleGridColor(uint argreaColor);

        /// <summary>
        /// The document kind string is marked [In] and sent as a BSTR. The filter comes back as an
        /// interface pointer for that kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_SelectionFilter GetInspectorSelectionFilter([In][MarshalAs(UnmanagedType.BStr)] string argDocumentKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_ReplaceEmptyValueWithName();

        void Set_ReplaceEmptyValueWithName([MarshalAs(UnmanagedType.I1)] bool argValue);

        uint Get_EmptyValueTextColor();

        void Set_EmptyValueTextColor(uint argValue);

        uint Get_ReadOnlySelectionColor();

        void Set_ReadOnlySelectionColor(uint argValue);

        /// <summary>
        /// The forward and backward flags are separate settings, and their setters follow in the
        /// same order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DisableFileFormatReportForward();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DisableFileFormatReportBackward();

        void Set_DisableFileFormatReportForward([MarshalAs(UnmanagedType.I1)] bool argValue);

        void Set_DisableFileFormatReportBackward([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The caller supplies the IOptionsWriter that receives the settings. This method returns
        /// nothing, so failures surface only as COM errors, unlike SetState_FromParameters and
        /// Import_FromUser, which return a success byte.
        /// </summary>
        void Export_ToIniFile([In][MarshalAs(UnmanagedType.Interface)] IOptionsWriter argOptionsWriter);

        /// <summary>
        /// The caller supplies the IOptionsReader that the settings are read from. As with export,
        /// there is no success flag, and errors come back as COM failures.
        /// </summary>
        void Import_FromIniFile([In][MarshalAs(UnmanagedType.Interface)] IOptionsReader argOptionsReader);
    }
}
