/*
 * Declares a second COM interface with the same kinds of Gerber settings as IGerberSettings, under
 * GetState_ and SetState_ names and its own interface ID. Several methods sit in a different order
 * than in IGerberSettings, and a few have different names (AddMechanicalLayerToAllPlots,
 * LayerName, GetState_Board). The two vtable layouts therefore do not match, and native code must
 * ask for the exact interface ID it was built against. PrepareLayerNames and the three layer-name
 * item accessors keep their unprefixed names and the same signatures as in IGerberSettings.
 */
using Basic;
using RT_CommonInterfaces;
using RT_PCB;
using System;
using System.Runtime.InteropServices;

namespace RT_GerberOutputs
{
    /// <summary>
    /// Being IUnknown-based, this interface also binds by vtable slot in declaration order. Moving
    /// a method here breaks native code compiled against the current order, even when the change
    /// matches IGerberSettings.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("D99CE81A-92F3-4A7F-98C3-AF4DF3500A85")]
    public interface IGerberSettingsInfo
    {
        /// <summary>
        /// As in IGerberSettings, only a getter exists for the version.
        /// </summary>
        TGerberVersion GetState_GerberVersion();

        TUnit GetState_Units();

        void SetState_Units(TUnit argValue);

        int GetState_FilmXSize();

        void SetState_FilmXSize(int argValue);

        int GetState_FilmYSize();

        void SetState_FilmYSize(int argValue);

        int GetState_FilmBorderSize();

        void SetState_FilmBorderSize(int argValue);

        TOriginPosition GetState_OriginPosition();

        void SetState_OriginPosition(TOriginPosition argValue);

        /// <summary>
        /// Only a setter is declared for the drill drawing symbol size.
        /// </summary>
        void SetState_DrillDrawingSymbolSize(int argValue);

        /// <summary>
        /// MarshalAs I1 makes the bool one byte on the native side rather than a two-byte
        /// VARIANT_BOOL. Every I1 bool in this interface follows the same rule.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Panelize();

        void SetState_Panelize([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Sorted();

        void SetState_Sorted([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IncludeUnconnectedMidLayerPads();

        void SetState_IncludeUnconnectedMidLayerPads([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PlotPositivePlaneLayers();

        void SetState_PlotPositivePlaneLayers([MarshalAs(UnmanagedType.I1)] bool argValue);

        TZeroesMode GetState_LeadingAndTrailingZeroesMode();

        void SetState_LeadingAndTrailingZeroesMode(TZeroesMode argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EmbeddedApertures();

        void SetState_EmbeddedApertures([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_G54OnApertureChange();

        void SetState_G54OnApertureChange([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// GenerateReports comes here, before SoftwareArcs, while IGerberSettings places it after
        /// GenerateGRCRules. The slot numbers of the two interfaces diverge from this point.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GenerateReports();

        void SetState_GenerateReports([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SoftwareArcs();

        void SetState_SoftwareArcs([MarshalAs(UnmanagedType.I1)] bool argValue);

        TFileSubject GetState_FileSubject();

        void SetState_FileSubject(TFileSubject argValue);

        /// <summary>
        /// The file comment crosses as a BSTR, and the interop marshaler frees the returned one
        /// after copying it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_FileComment();

        void SetState_FileComment([MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Here the aperture setter, delete, populate, save and load calls follow the indexed
        /// getter directly, and the count comes much later. In IGerberSettings the count and
        /// tolerances come first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IApertureInfo GetState_ApertureInfo(int argIndex);

        void SetState_ApertureInfo(int argIndex, [MarshalAs(UnmanagedType.Interface)] IApertureInfo argValue);

        void SetState_DeleteApertureInfo(int argIndex);

        /// <summary>
        /// Populate, save and load take no arguments, so their data source and destination are
        /// fixed by the implementation.
        /// </summary>
        void SetState_PopulateApertureInfoFromPCB();

        void SetState_SaveApertureInfo();

        void SetState_LoadApertureInfo();

        /// <summary>
        /// The drill plot flag is keyed by file kind, two layer IDs and a pair type. A different
        /// value in any one of them names a different flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PlotDrill(TGerberFileKind argDrillKind, TV7_Layer argLayerID1, TV7_Layer argLayerID2, TDrillLayerPairType argPairType);

        void SetState_PlotDrill(TGerberFileKind argDrillKind, TV7_Layer argLayerID1, TV7_Layer argLayerID2, TDrillLayerPairType argPairType, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PlotDrillMirror(TGerberFileKind argDrillKind);

        void SetState_PlotDrillMirror(TGerberFileKind argDrillKind, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The file name adds a counter-hole parameter to the same four keys. File names can
        /// therefore differ per counter-hole setting where the plot flag cannot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PlotDrillFileName(TGerberFileKind argDrillKind, TV7_Layer argLayerID1, TV7_Layer argLayerID2, TDrillLayerPairType argPairType, [In][MarshalAs(UnmanagedType.Interface)] IPCB_CounterHoleParams argCounterHoleParams);

        void SetState_PlotDrillFileName(TGerberFileKind argDrillKind, TV7_Layer argLayerID1, TV7_Layer argLayerID2, TDrillLayerPairType argPairType, [In][MarshalAs(UnmanagedType.Interface)] IPCB_CounterHoleParams argCounterHoleParams, [MarshalAs(UnmanagedType.BStr)] string argFileName);

        /// <summary>
        /// This flag is named AddMechanicalLayerToAllPlots here but AddMechanicalLayerToAll in
        /// IGerberSettings. Code that moves between the two interfaces has to match by meaning, not
        /// by name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AddMechanicalLayerToAllPlots(TV7_Layer argLayerID);

        void SetState_AddMechanicalLayerToAllPlots(TV7_Layer argLayerID, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Grouping is per TLayerGroupType, and the In attribute sends the layer set only from
        /// caller to callee.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetState_MechanicalLayersToGroup(TLayerGroupType argGroupType);

        void SetState_MechanicalLayersToGroup(TLayerGroupType argGroupType, [In][MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        /// <summary>
        /// The aperture count sits after the drill and mechanical entries in this interface, so its
        /// slot differs from IGerberSettings.
        /// </summary>
        int GetState_ApertureInfoCount();

        int GetState_ApertureTolerancePlus();

        void SetState_ApertureTolerancePlus(int argValue);

        int GetState_ApertureToleranceMinus();

        void SetState_ApertureToleranceMinus(int argValue);

        /// <summary>
        /// The plot and mirror flags stay independent per TV7_Layer. Both getters come before both
        /// setters, as in IGerberSettings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayerPlot(TV7_Layer argLayerID);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayerMirror(TV7_Layer argLayerID);

        void SetState_LayerPlot(TV7_Layer argLayerID, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_LayerMirror(TV7_Layer argLayerID, [MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetState_NumberOfDecimals();

        void SetState_NumberOfDecimals(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OptimizeChangelocationCommands();

        void SetState_OptimizeChangelocationCommands([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GenerateGRCRules();

        void SetState_GenerateGRCRules([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The setter precedes the getter for the maximum aperture size, the same order
        /// IGerberSettings uses.
        /// </summary>
        void SetState_MaximumApertureSize(int argValue);

        int GetState_MaximumApertureSize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FlashPadShapes();

        void SetState_FlashPadShapes([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_FlashAndFills();

        void SetState_FlashAndFills([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GenerateReliefShapes();

        void SetState_GenerateReliefShapes([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UsePolygonFormOctagonalParts();

        void SetState_UsePolygonFormOctagonalParts([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This pair is named LayerName and matches LayerDisplayName in IGerberSettings. Both are
        /// keyed by layer ID and pass a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LayerName(TV7_Layer argLayerID);

        void SetState_LayerName(TV7_Layer argLayerID, [MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The board is returned as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();

        /// <summary>
        /// These four carry no State_ prefix, and their signatures are the same as in
        /// IGerberSettings.
        /// </summary>
        void PrepareLayerNames();

        int GetLayerNamesCount();

        TV7_Layer GetLayerNamesLayerForItem(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IStrings GetLayerNamesForItem(int argIndex);

        /// <summary>
        /// This overload addresses the drill flag by drill kind and a layer pair object instead of
        /// two layer IDs and a pair type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PlotDrillPair(TGerberFileKind argDrillKind, [MarshalAs(UnmanagedType.Interface)] IPCB_DrillLayerPair argLayerPair);

        void SetState_PlotDrillPair(TGerberFileKind argDrillKind, [MarshalAs(UnmanagedType.Interface)] IPCB_DrillLayerPair argLayerPair, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PlotBoardProfile();

        void SetState_PlotBoardProfile([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PlotBoardProfileFileName();

        void SetState_PlotBoardProfileFileName([MarshalAs(UnmanagedType.BStr)] string argFileName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MergeRegionAndPadsInFootprint();

        void SetState_MergeRegionAndPadsInFootprint([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Both class getters come before both setters here, while IGerberSettings alternates
        /// getter and setter for each one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ClassPlot([In][MarshalAs(UnmanagedType.BStr)] string argClassName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ClassMirror([In][MarshalAs(UnmanagedType.BStr)] string argClassName);

        void SetState_ClassPlot([In][MarshalAs(UnmanagedType.BStr)] string argClassName, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ClassMirror([In][MarshalAs(UnmanagedType.BStr)] string argClassName, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The output format holds the last slot, so a new method appended after it leaves the
        /// existing slots in place.
        /// </summary>
        TOutputFormat GetState_OutputFormat();

        void SetState_OutputFormat(TOutputFormat argValue);
    }
}
