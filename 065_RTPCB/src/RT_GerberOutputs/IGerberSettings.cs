/*
 * Declares the Gerber output settings that unmanaged callers reach through COM. The settings are
 * units, film size and border, origin, number format, aperture list and tolerances, per-layer plot
 * and mirror flags, drill files, board profile, net-class plotting and output format. Most values
 * come as a Get/Set pair. Some are keyed by a layer ID, an aperture index, a drill kind or a class
 * name rather than held as one value. Every bool is marshaled as a single byte, every string as a
 * BSTR and every object as an interface pointer.
 */
using Basic;
using RT_CommonInterfaces;
using RT_PCB;
using System;
using System.Runtime.InteropServices;

namespace RT_GerberOutputs
{
    /// <summary>
    /// The interface derives straight from IUnknown, not IDispatch, so native code binds to each
    /// method by its vtable slot, and slots follow declaration order. Inserting, removing or
    /// reordering a method shifts every later slot and breaks native code built against the old
    /// layout. The Guid is the interface ID, and changing it makes requests for the old ID fail.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9FC59B3D-5DE3-4D52-85DE-8C784EB5A46F")]
    public interface IGerberSettings
    {
        /// <summary>
        /// Only a getter is declared, so the Gerber version cannot be changed through this
        /// interface.
        /// </summary>
        TGerberVersion GetGerberVersion();

        TUnit GetUnits();

        void SetUnits(TUnit argValue);

        int GetFilmXSize();

        void SetFilmXSize(int argValue);

        int GetFilmYSize();

        void SetFilmYSize(int argValue);

        int GetFilmBorderSize();

        void SetFilmBorderSize(int argValue);

        TOriginPosition GetOriginPosition();

        void SetOriginPosition(TOriginPosition argValue);

        /// <summary>
        /// Only a setter is declared for the drill drawing symbol size, so callers cannot read the
        /// value back through this interface.
        /// </summary>
        void SetDrillDrawingSymbolSize(int argValue);

        /// <summary>
        /// MarshalAs I1 sends the bool as one byte instead of the two-byte VARIANT_BOOL that COM
        /// interop uses by default. The native side must use a one-byte boolean here and on every
        /// other I1 parameter and return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPanelize();

        void SetPanelize([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSorted();

        void SetSorted([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIncludeUnconnectedMidLayerPads();

        void SetIncludeUnconnectedMidLayerPads([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPlotPositivePlaneLayers();

        void SetPlotPositivePlaneLayers([MarshalAs(UnmanagedType.I1)] bool argValue);

        TZeroesMode GetLeadingAndTrailingZeroesMode();

        void SetLeadingAndTrailingZeroesMode(TZeroesMode argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetEmbeddedApertures();

        void SetEmbeddedApertures([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetG54OnApertureChange();

        void SetG54OnApertureChange([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetSoftwareArcs();

        void SetSoftwareArcs([MarshalAs(UnmanagedType.I1)] bool argValue);

        TFileSubject GetFileSubject();

        void SetFileSubject(TFileSubject argValue);

        /// <summary>
        /// The comment crosses as a BSTR. A returned BSTR is allocated by the callee, and the
        /// interop marshaler copies it into a managed string and frees it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileComment();

        void SetFileComment([MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Apertures are addressed by an int index and returned as interface pointers. The count
        /// getter and the tolerance pair that follow are separate calls, so nothing ties one index
        /// to one count reading.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IApertureInfo GetApertureInfo(int argIndex);

        int GetApertureInfoCount();

        int GetApertureTolerancePlus();

        void SetApertureTolerancePlus(int argValue);

        int GetApertureToleranceMinus();

        void SetApertureToleranceMinus(int argValue);

        /// <summary>
        /// Plot and mirror are two independent flags per layer, each keyed by a TV7_Layer. A layer
        /// can be mirrored without being plotted, and the reverse also holds.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLayerPlot(TV7_Layer argLayerID);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLayerMirror(TV7_Layer argLayerID);

        void SetLayerPlot(TV7_Layer argLayerID, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetLayerMirror(TV7_Layer argLayerID, [MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetNumberOfDecimals();

        void SetNumberOfDecimals(int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOptimizeChangelocationCommands();

        void SetOptimizeChangelocationCommands([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetGenerateGRCRules();

        void SetGenerateGRCRules([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetGenerateReports();

        void SetGenerateReports([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The setter for the maximum aperture size comes before its getter, unlike most pairs
        /// here, and that order fixes their vtable slots.
        /// </summary>
        void SetMaximumApertureSize(int argValue);

        int GetMaximumApertureSize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFlashPadShapes();

        void SetFlashPadShapes([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetFlashAndFills();

        void SetFlashAndFills([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetGenerateReliefShapes();

        void SetGenerateReliefShapes([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUsePolygonFormOctagonalParts();

        void SetUsePolygonFormOctagonalParts([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLayerDisplayName(TV7_Layer argLayerID);

        void SetLayerDisplayName(TV7_Layer argLayerID, [MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// SetApertureInfo, SetDeleteApertureInfo and the populate, save and load calls all change
        /// the aperture list. The last three take no arguments, so whatever source or destination
        /// they use is chosen by the implementation, not the caller.
        /// </summary>
        void SetApertureInfo(int argIndex, [MarshalAs(UnmanagedType.Interface)] IApertureInfo argValue);

        void SetDeleteApertureInfo(int argIndex);

        void SetPopulateApertureInfoFromPCB();

        void SetSaveApertureInfo();

        void SetLoadApertureInfo();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetBoard();

        /// <summary>
        /// The layer-name accessors work by item index rather than by layer ID. Each index yields
        /// one layer through GetLayerNamesLayerForItem and a string list through
        /// GetLayerNamesForItem.
        /// </summary>
        void PrepareLayerNames();

        int GetLayerNamesCount();

        TV7_Layer GetLayerNamesLayerForItem(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IStrings GetLayerNamesForItem(int argIndex);

        /// <summary>
        /// This flag is keyed by one layer ID and is separate from the plot flag for the same
        /// layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAddMechanicalLayerToAll(TV7_Layer argLayerID);

        void SetAddMechanicalLayerToAll(TV7_Layer argLayerID, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Mechanical layer grouping is stored per TLayerGroupType. The In attribute on the setter
        /// marshals the layer set only toward the callee.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetMechanicalLayersToGroup(TLayerGroupType argGroupType);

        void SetMechanicalLayersToGroup(TLayerGroupType argGroupType, [In][MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        /// <summary>
        /// One drill plot flag is addressed by four values together: the file kind, two layer IDs
        /// and a pair type. Two calls that differ in any of the four refer to different flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPlotDrill(TGerberFileKind argDrillKind, TV7_Layer argLayerID1, TV7_Layer argLayerID2, TDrillLayerPairType argPairType);

        void SetPlotDrill(TGerberFileKind argDrillKind, TV7_Layer argLayerID1, TV7_Layer argLayerID2, TDrillLayerPairType argPairType, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPlotDrillMirror(TGerberFileKind argDrillKind);

        void SetPlotDrillMirror(TGerberFileKind argDrillKind, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This overload addresses the drill flag through a drill layer pair object instead of two
        /// layer IDs and a pair type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPlotDrillPair(TGerberFileKind argDrillKind, [MarshalAs(UnmanagedType.Interface)] IPCB_DrillLayerPair argLayerPair);

        void SetPlotDrillPair(TGerberFileKind argDrillKind, [MarshalAs(UnmanagedType.Interface)] IPCB_DrillLayerPair argLayerPair, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The drill file name takes a counter-hole parameter that the plot flag lacks. The same
        /// kind, layers and pair type can therefore map to different file names for different
        /// counter-hole settings while sharing one plot flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPlotDrillFileName(TGerberFileKind argDrillKind, TV7_Layer argLayerID1, TV7_Layer argLayerID2, TDrillLayerPairType argPairType, [In][MarshalAs(UnmanagedType.Interface)] IPCB_CounterHoleParams argCounterHoleParams);

        void SetPlotDrillFileName(TGerberFileKind argDrillKind, TV7_Layer argLayerID1, TV7_Layer argLayerID2, TDrillLayerPairType argPairType, [In][MarshalAs(UnmanagedType.Interface)] IPCB_CounterHoleParams argCounterHoleParams, [MarshalAs(UnmanagedType.BStr)] string argFileName);

        /// <summary>
        /// The board profile has its own plot flag and file name, outside the per-layer and drill
        /// settings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetPlotBoardProfile();

        void SetPlotBoardProfile([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPlotBoardProfileFileName();

        void SetPlotBoardProfileFileName([MarshalAs(UnmanagedType.BStr)] string argFileName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMergeRegionAndPadsInFootprint();

        void SetMergeRegionAndPadsInFootprint([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Net classes are addressed by name string. The name is marked In only, so the callee
        /// cannot pass a changed name back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetClassPlot([In][MarshalAs(UnmanagedType.BStr)] string argClassName);

        void SetClassPlot([In][MarshalAs(UnmanagedType.BStr)] string argClassName, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetClassMirror([In][MarshalAs(UnmanagedType.BStr)] string argClassName);

        void SetClassMirror([In][MarshalAs(UnmanagedType.BStr)] string argClassName, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The output format is the last slot, so a new method added after it leaves every earlier
        /// slot where it was.
        /// </summary>
        TOutputFormat GetOutputFormat();

        void SetOutputFormat(TOutputFormat argValue);
    }
}
