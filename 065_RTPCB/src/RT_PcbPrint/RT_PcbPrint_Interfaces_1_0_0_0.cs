/*
 * Declares four COM-visible, IUnknown-based interfaces that together describe PCB print output.
 * The output generator exposes the board, the print area, the designator display mode, the
 * outputer, advanced preferences and an ordered set of printouts. Each printout holds an ordered
 * set of layers together with its own flags, and each layer holds one draw mode per object kind
 * plus a drill layer span. Callers walk down that tree with count-and-index getters and change it
 * with Add, Remove and ChangePosition calls. Because binding is by vtable slot, the member order
 * in each interface is part of its contract.
 */
namespace RT_PcbPrint
{
    /// <summary>
    /// The Guid and IUnknown layout fix how native code reaches this interface, and its slots
    /// follow the declaration order below.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("4B224A86-1BD8-4F37-B982-137F160ECF65")]
    public interface IPCBPrint_PrintOut : IPCBPrint_BasePrimitive
    {
        /// <summary>
        /// The new modifier redeclares the base member so that it takes the first slot after
        /// IUnknown in this interface. nint is pointer-sized, so the returned address is 32 or 64
        /// bits wide depending on the process.
        /// </summary>
        new nint I_ObjectAddress();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_Mirror();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PcbPrint.IPCBPrint_PrintOutLayer GetState_PrintOutLayer(int argIndex);
        int GetState_PrintOutLayerCount();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_ShowHoles();
        void SetState_Mirror([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetState_ShowHoles([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PcbPrint.IPCBPrint_PrintOutLayer AddLayer(Basic.TV7_Layer argLayer);
        /// <summary>
        /// Removal identifies the layer by the interface pointer obtained earlier, not by index, so
        /// indices held by the caller may shift afterwards.
        /// </summary>
        void RemoveLayer([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PcbPrint.IPCBPrint_PrintOutLayer argPrintoutLayer);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IncludeTopLayerComponents();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IncludeBottomLayerComponents();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IncludeMultiLayerComponents();
        /// <summary>
        /// Viewport and board-cutout inclusion each have a paired setter and getter. All of these
        /// flags marshal as one-byte booleans.
        /// </summary>
        void SetState_IncludeViewports([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IncludeViewports();
        void SetState_IncludeBoardCutouts([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IncludeBoardCutouts();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_PrintOutName();
        void SetState_PrintOutName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The setters for the three component-side flags come here, away from their getters above.
        /// The slot order matters and the pairing does not.
        /// </summary>
        void SetState_IncludeTopLayerComponents([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetState_IncludeBottomLayerComponents([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        void SetState_IncludeMultiLayerComponents([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The font size is a plain 32-bit integer that passes through without marshaling
        /// attributes.
        /// </summary>
        int GetState_PadNumberFontSize();
        void SetState_PadNumberFontSize(int argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_ShowPadNets();
        void SetState_ShowPadNets([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_ShowPadNumbers();
        void SetState_ShowPadNumbers([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// A typed layer is created from a layer type, a BSTR name and a source layer, unlike
        /// AddLayer, which takes only the source layer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PcbPrint.IPCBPrint_PrintOutLayer AddTypedLayer(RT_PcbPrint.TPCBPrintOutLayerType argLayerType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName, Basic.TV7_Layer argLayer);
        /// <summary>
        /// Moves an existing layer, given by its interface, to a new position in this printout's
        /// ordered layer list.
        /// </summary>
        void ChangeLayerPosition([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PcbPrint.IPCBPrint_PrintOutLayer argLayer, int argPosition);
        /// <summary>
        /// The printout type is readable here but has no setter in this interface. The enum is
        /// returned as its underlying integer.
        /// </summary>
        RT_PcbPrint.TPCBPrintOutType GetState_PrintOutType();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_SubstituteFonts();
        void SetState_SubstituteFonts([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    }
    /// <summary>
    /// The printout-layer interface is declared with the same attribute set as the printout
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("4B224A86-1BD8-4F37-B982-137F160ECF65")]
    public interface IPCBPrint_PrintOutLayer : IPCBPrint_BasePrimitive
    {
        /// <summary>
        /// Redeclared with new so that it takes this interface's first slot after IUnknown.
        /// </summary>
        new nint I_ObjectAddress();
        /// <summary>
        /// There are nineteen draw-mode getters. Seven cover free objects (region, arc, pad, via,
        /// track, text, fill), seven cover the same kinds inside components, and five cover
        /// designator, comment, polygon, dimension and coordinate objects.
        /// </summary>
        Pcbtypes.TDrawMode GetState_FreeRegionMode();
        Pcbtypes.TDrawMode GetState_FreeArcMode();
        Pcbtypes.TDrawMode GetState_FreePadMode();
        Pcbtypes.TDrawMode GetState_FreeViaMode();
        Pcbtypes.TDrawMode GetState_FreeTrackMode();
        Pcbtypes.TDrawMode GetState_FreeTextMode();
        Pcbtypes.TDrawMode GetState_FreeFillMode();
        Pcbtypes.TDrawMode GetState_ComponentRegionMode();
        Pcbtypes.TDrawMode GetState_ComponentArcMode();
        Pcbtypes.TDrawMode GetState_ComponentPadMode();
        Pcbtypes.TDrawMode GetState_ComponentViaMode();
        Pcbtypes.TDrawMode GetState_ComponentTrackMode();
        Pcbtypes.TDrawMode GetState_ComponentTextMode();
        Pcbtypes.TDrawMode GetState_ComponentFillMode();
        Pcbtypes.TDrawMode GetState_DesignatorMode();
        Pcbtypes.TDrawMode GetState_CommentMode();
        Pcbtypes.TDrawMode GetState_PolygonMode();
        Pcbtypes.TDrawMode GetState_DimensionMode();
        Pcbtypes.TDrawMode GetState_CoordinateMode();
        /// <summary>
        /// The nineteen setters follow the same order as the getters, one for each object kind.
        /// </summary>
        void SetState_FreeRegionMode(Pcbtypes.TDrawMode argValue);
        void SetState_FreeArcMode(Pcbtypes.TDrawMode argValue);
        void SetState_FreePadMode(Pcbtypes.TDrawMode argValue);
        void SetState_FreeViaMode(Pcbtypes.TDrawMode argValue);
        void SetState_FreeTrackMode(Pcbtypes.TDrawMode argValue);
        void SetState_FreeTextMode(Pcbtypes.TDrawMode argValue);
        void SetState_FreeFillMode(Pcbtypes.TDrawMode argValue);
        void SetState_ComponentRegionMode(Pcbtypes.TDrawMode argValue);
        void SetState_ComponentArcMode(Pcbtypes.TDrawMode argValue);
        void SetState_ComponentPadMode(Pcbtypes.TDrawMode argValue);
        void SetState_ComponentViaMode(Pcbtypes.TDrawMode argValue);
        void SetState_ComponentTrackMode(Pcbtypes.TDrawMode argValue);
        void SetState_ComponentTextMode(Pcbtypes.TDrawMode argValue);
        void SetState_ComponentFillMode(Pcbtypes.TDrawMode argValue);
        void SetState_DesignatorMode(Pcbtypes.TDrawMode argValue);
        void SetState_CommentMode(Pcbtypes.TDrawMode argValue);
        void SetState_PolygonMode(Pcbtypes.TDrawMode argValue);
        void SetState_DimensionMode(Pcbtypes.TDrawMode argValue);
        void SetState_CoordinateMode(Pcbtypes.TDrawMode argValue);
        /// <summary>
        /// The source name and the display name are both returned as BSTRs, and the marshaler frees
        /// the native strings after converting them.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_SourceName();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DisplayName();
        /// <summary>
        /// The source layer and the layer type have no setters here, so they are fixed once the
        /// layer exists, at least from this interface.
        /// </summary>
        Basic.TV7_Layer GetState_SourceLayer();
        RT_PcbPrint.TPCBPrintOutLayerType GetState_PrintOutLayerType();
        /// <summary>
        /// The first and last drill layers bound a span of layers, and each end can be read and set
        /// on its own.
        /// </summary>
        Basic.TV7_Layer GetState_DrillLayerFirst();
        void SetState_DrillLayerFirst(Basic.TV7_Layer argLayer);
        Basic.TV7_Layer GetState_DrillLayerLast();
        void SetState_DrillLayerLast(Basic.TV7_Layer argLayer);
    }
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("90378218-B82E-4106-A0E7-5D15037C2F96")]
    public interface IPcbPrintAdvancedPreferences
    {
        /// <summary>
        /// Each substitution flag here pairs with a font name accessor further down: default, serif
        /// and sans-serif.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_SubstituteDefaultFont();
        void SetState_SubstituteDefaultFont([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_SubstituteSerifFont();
        void SetState_SubstituteSerifFont([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_SubstituteSansSerifFont();
        void SetState_SubstituteSansSerifFont([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PrintKeepOuts();
        void SetState_PrintKeepOuts([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_NetColorOverride();
        void SetState_NetColorOverride([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PrintPosPlaneLayers();
        void SetState_PrintPosPlaneLayers([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Font names cross the boundary as BSTRs in both directions.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DefaultFontName();
        void SetState_DefaultFontName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_SerifFontName();
        void SetState_SerifFontName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_SansSerifFontName();
        void SetState_SansSerifFontName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Colours are unsigned 32-bit values keyed by layer. Monochrome, gray-scale and
        /// colour-scale each keep their own per-layer value.
        /// </summary>
        uint GetState_MonochromeColor(Basic.TV7_Layer argLayer);
        void SetState_MonochromeColor(Basic.TV7_Layer argLayer, uint argColor);
        uint GetState_GrayScaleColor(Basic.TV7_Layer argLayer);
        void SetState_GrayScaleColor(Basic.TV7_Layer argLayer, uint argColor);
        uint GetState_ColorScaleColor(Basic.TV7_Layer argLayer);
        void SetState_ColorScaleColor(Basic.TV7_Layer argLayer, uint argColor);
        /// <summary>
        /// Three parameterless operations. They return nothing and report failure only through the
        /// HRESULT.
        /// </summary>
        void LoadFromDefault();
        void SaveAsDefault();
        void ApplyChanges();
    }
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("7AA2C5CB-80B2-40EB-ABEE-32613E2130D0")]
    public interface IPcbPrint_OutputGenerator
    {
        /// <summary>
        /// Pages are counted here and then queried by index for name, layers, TrueType use and
        /// mirroring.
        /// </summary>
        int GetPageCount();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPageName(int argIndex);
        /// <summary>
        /// The component layers and net layers of a page come back as layer-set interfaces.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetComponentLayers(int argIndex);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetNetLayers(int argIndex);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PcbPrint.IPcbPrint_PropertiesForm GetPropertiesForm();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTTFont(int argIndex);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsMirrored(int argIndex);
        /// <summary>
        /// Both rectangles are passed by ref, so the callee can read and overwrite either one, and
        /// the caller sees the values that come back.
        /// </summary>
        void GetMappedPageLoc(int argPageNumber, ref rt_basic.TRect argSource, ref rt_basic.TRect argDestination);
        /// <summary>
        /// Plain printouts are enumerated by count and index, separately from the typed printouts
        /// further down.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PcbPrint.IPCBPrint_PrintOut GetState_PrintOut(int argIndex);
        int GetState_PrintOutCount();
        /// <summary>
        /// The print area is an enum plus two corner points, lower-left and upper-right, and each
        /// has a setter below.
        /// </summary>
        RT_PcbPrint.TPCBPrintArea GetState_PrintArea();
        Pcbtypes.TCoordPoint GetState_PrintAreaLowerLeftCorner();
        Pcbtypes.TCoordPoint GetState_PrintAreaUpperRightCorner();
        RT_PCB.TDesignatorDisplayMode GetState_DesignatorDisplayMode();
        void SetState_PrintArea(RT_PcbPrint.TPCBPrintArea argValue);
        void SetState_PrintAreaLowerLeftCorner(Pcbtypes.TCoordPoint argValue);
        void SetState_PrintAreaUpperRightCorner(Pcbtypes.TCoordPoint argValue);
        void SetState_DesignatorDisplayMode(RT_PCB.TDesignatorDisplayMode argValue);
        /// <summary>
        /// Adding returns the new printout interface so that the caller can configure it and add
        /// layers to it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PcbPrint.IPCBPrint_PrintOut AddPrintOut([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrintOutName);
        /// <summary>
        /// The printout is passed by ref, so the callee may overwrite the caller's variable as part
        /// of removing it.
        /// </summary>
        void RemovePrintout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref RT_PcbPrint.IPCBPrint_PrintOut argPrintOut);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PcbPrint.IPcbPrint_Outputer GetState_Outputer();
        void SetState_Outputer([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PcbPrint.IPcbPrint_Outputer argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_Board GetState_Board();
        /// <summary>
        /// Moves a printout, given by its interface, to a new position in the generator's ordered
        /// list.
        /// </summary>
        void ChangePrintOutPosition([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PcbPrint.IPCBPrint_PrintOut argPrintOut, int argPosition);
        /// <summary>
        /// Typed printouts have their own add call, index getter and count.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PcbPrint.IPCBPrint_PrintOut AddTypedPrintOut(RT_PcbPrint.TPCBPrintOutType argType, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argPrintOutName);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PcbPrint.IPCBPrint_PrintOut GetState_TypedPrintOut(int argIndex);
        int GetState_TypedPrintOutCount();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PcbPrint.IPcbPrintAdvancedPreferences GetAdvancedPrintPreferences();
        /// <summary>
        /// Rebuild and the seven Make calls take nothing and return nothing. Their effect is read
        /// back through the printout getters and counts.
        /// </summary>
        void RebuildPrintOuts();
        void MakeFinalPrintOuts();
        void MakeCompositePrintOuts();
        void MakePowerPlanePrintOuts();
        void MakeMaskPrintOuts();
        void MakeDrillDrawingPrintOuts();
        void MakeAssemblyDrawingPrintOuts();
        void MakeCombinationDrillGuidePrintOuts();
    }
}
