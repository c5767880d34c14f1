/*
 * Declares COM-visible interfaces that let managed code read and write a PCB view configuration
 * held on the native side. That configuration covers its file identity, per-layer and per-object
 * draw modes and opacities, 2D display switches, 3D colors and opacities, and section-view
 * settings. Every interface here is IUnknown-based, so the runtime builds each vtable purely from
 * the declared methods in their written order. Booleans are marked to cross as single bytes. The
 * file closes with a byte-sized compare-flag enum and its First/Last bounds.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using RT_PCB;
using ConfigurationManagementInterface;
using xPCBTypes;

namespace GraphicalViewConfigurationInterface
{
    /// <summary>
    /// The Guid is the interface identifier that QueryInterface matches, so changing it stops
    /// native objects from answering to this interface. Being IUnknown-based, each method's vtable
    /// slot follows declaration order right after the three IUnknown methods. Inserting, removing
    /// or reordering any member shifts every later slot, and native callers then land on the wrong
    /// method.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0B3E9B9B-7898-45C4-B113-C52B0D413D4B")]
    public interface IPCBGraphicalViewConfiguration1 : IFileBasedConfiguration
    {
        /// <summary>
        /// The runtime lays out this interface's COM vtable from its own declarations alone. The
        /// members starting here therefore occupy the first slots after IUnknown, whatever the base
        /// interface declares. The returned BSTR is copied into a managed string and then freed by
        /// the marshaller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_Name();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_Extension();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_Path();

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_FullFileName();

        /// <summary>
        /// The managed string is marshalled in as a BSTR that the marshaller allocates for the call
        /// and releases afterwards.
        /// </summary>
        void Set_FullFileName([MarshalAs(UnmanagedType.BStr), In] string argValue);

        /// <summary>
        /// UnmanagedType.I1 makes the result a one-byte boolean. Without it the default four-byte
        /// Win32 BOOL would be read, and the value would be misinterpreted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExistsOnDisk();

        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadFromFile();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SaveToFile();

        void DoNotUse_GetState_ConfigurationKind_0();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();

        /// <summary>
        /// The primitive crosses as a raw pointer with no marshalling. The caller must pass an
        /// address the native side understands and keep it valid for the duration of the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveVisible([In] IntPtr argPrimitive);

        void SetState_Default();

        /// <summary>
        /// The draw mode is looked up by the TObjectId passed in, and the matching setter below
        /// writes the same key.
        /// </summary>
        TDrawModeEx GetState_PrimDrawMode(TObjectId argOId);

        void SetState_PrimDrawMode(TObjectId argOId, [In] TDrawModeEx argDM);

        /// <summary>
        /// Opacity is keyed by both a layer and a TObjectId. The same object id can therefore carry
        /// a different alpha on each layer, and the setter must be given the same pair to change
        /// the value read here.
        /// </summary>
        float GetState_LayerOpacity(TV7_Layer argLayer, TObjectId argOId);

        void SetState_LayerOpacity(TV7_Layer argLayer, TObjectId argOId, [In] float argAlpha);

        /// <summary>
        /// This opacity is keyed by a solder layer alone, unlike the layer-and-object opacity pair
        /// above.
        /// </summary>
        void SetState_2DPositiveSolderMaskColorOpacity(TV7_Layer argSolderLayer, float argAlpha);

        float GetState_2DPositiveSolderMaskColorOpacity(TV7_Layer argSolderLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ToggleLayers(TV7_Layer argLayer);

        void SetState_ToggleLayers(TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer set crosses as a COM interface pointer, and this setter, unlike most others,
        /// returns a one-byte boolean result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_VisibleLayers([MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argValue);

        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper, so managed
        /// callers work with the native layer set through it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetState_VisibleLayers();

        /// <summary>
        /// Both the board and the layer are inputs; the board crosses as a COM interface pointer
        /// and the layer by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanShowLayerTabForCurrentView([In, MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, TV7_Layer argLayer);

        void DoNotUse_GetState_WorkspaceColorAlpha_15();

        void DoNotUse_SetState_WorkspaceColorAlpha_16();

        /// <summary>
        /// The result is a bare IntPtr that the runtime does not convert, so the caller reads
        /// whatever it points at with its own knowledge of the layout.
        /// </summary>
        IntPtr LayersInSingleLayerMode();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LayersInSingleLayerMode(TV7_Layer argLayer);

        void SetState_LayersInSingleLayerMode(TV7_Layer argLayer, [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MechLayerLinkedToSheet(TV7_Layer argLayer);

        void SetState_MechLayerLinkedToSheet(TV7_Layer argLayer, [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        TV7_Layer GetState_CurrentLayer();

        TV7_Layer GetState_CurrentRoutingLayer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplaySpecialStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowTestPoints();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowOriginMarker();

        int GetState_EyeDist();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowStatusInfo();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowPadNets();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowPadNumbers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowViaNets();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowViaSpan();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseTransparentLayers();

        TPlaneDrawMode GetState_PlaneDrawMode();

        TDisplayNetNamesOnTracksKind GetState_DisplayNetNamesOnTracks();

        TFromToDisplayMode GetState_PadTypesDisplayMode();

        TFromToDisplayMode GetState_FromTosDisplayMode();

        TSingleLayerMode GetState_SingleLayerMode();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAnySingleLayerModeAvailable();

        /// <summary>
        /// Colors cross as unsigned 32-bit integers with no conversion, so their channel layout is
        /// whatever the native side uses.
        /// </summary>
        uint GetState_OriginMarkerColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowComponentRefPoint();

        uint GetState_ComponentRefPointColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AllConnectionsInSingleLayerMode();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MultiColoredConnections();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowRooms3d();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseSysColorsFor3D();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PositiveTopSolderMask();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PositiveBottomSolderMask();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowComponentBodies();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowComponentStepModels();

        TShowModel GetState_ShowComponentBodiesOption();

        TShowModel GetState_ShowComponentStepModelsOption();

        TComponentModelPref GetState_ComponentModelPreference();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowComponentSnapReference();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowComponentSnapCustom();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowComponentAxes();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowBoardCore();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowBoardPrepreg();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowTopSilkScreen();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowBotSilkScreen();

        uint GetState_3DWorkspaceColor();

        uint GetState_3DBoardCoreColor();

        uint GetState_3DBoardPrepregColor();

        uint GetState_3DTopSolderMaskColor();

        uint GetState_3DBotSolderMaskColor();

        uint GetState_3DCopperColor();

        uint GetState_3DTopSilkScreenColor();

        uint GetState_3DBotSilkScreenColor();

        /// <summary>
        /// Opacities cross as 32-bit floats passed by value; no range is enforced by this
        /// declaration.
        /// </summary>
        float GetState_3DWorkspaceColorOpacity();

        float GetState_3DBoardCoreColorOpacity();

        float GetState_3DBoardPrepregColorOpacity();

        float GetState_3DTopSolderMaskColorOpacity();

        float GetState_3DBotSolderMaskColorOpacity();

        float GetState_3DCopperColorOpacity();

        float GetState_3DTopSilkScreenColorOpacity();

        float GetState_3DBotSilkScreenColorOpacity();

        int GetState_WorkspaceLuminanceVariation();

        /// <summary>
        /// This is the only double-typed getter here, and its setter below takes a double as well,
        /// so both sides must agree on eight-byte floats.
        /// </summary>
        double GetState_BoardThicknessScaling();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowMechanicalLayers();

        float GetState_MechanicalLayersColorOpacity();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowCutouts();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowRouteToolPath();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CameraViewName();

        void DoNotUse_SetState_ConfigurationKind_84();

        void SetState_Description([MarshalAs(UnmanagedType.BStr), In] string argValue);

        void SetState_CurrentLayer(TV7_Layer argValue);

        void SetState_CurrentRoutingLayer(TV7_Layer argValue);

        void SetState_DisplaySpecialStrings([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowTestPoints([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowOriginMarker([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_EyeDist(int argValue);

        void SetState_ShowStatusInfo([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowPadNets([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowPadNumbers([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowViaNets([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowViaSpan([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_UseTransparentLayers([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_PlaneDrawMode(TPlaneDrawMode argValue);

        void SetState_DisplayNetNamesOnTracks(TDisplayNetNamesOnTracksKind argValue);

        void SetState_FromTosDisplayMode(TFromToDisplayMode argValue);

        void SetState_PadTypesDisplayMode(TFromToDisplayMode argValue);

        void SetState_SingleLayerMode(TSingleLayerMode argValue);

        void SetState_OriginMarkerColor(uint argValue);

        void SetState_ShowComponentRefPoint([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ComponentRefPointColor(uint argValue);

        void SetState_AllConnectionsInSingleLayerMode([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_MultiColoredConnections([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowRooms3d([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_UseSysColorsFor3D([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_PositiveTopSolderMask([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_PositiveBottomSolderMask([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowComponentBodiesOption(TShowModel argValue);

        void SetState_ShowComponentStepModelsOption(TShowModel argValue);

        void SetState_ComponentModelPreference(TComponentModelPref argValue);

        void SetState_ShowComponentSnapReference([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowComponentSnapCustom([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowComponentAxes([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowBoardCore([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowBoardPrepreg([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowTopSilkScreen([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowBotSilkScreen([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_3DWorkspaceColor(uint argValue);

        void SetState_3DBoardCoreColor(uint argValue);

        void SetState_3DBoardPrepregColor(uint argValue);

        void SetState_3DTopSolderMaskColor(uint argValue);

        void SetState_3DBotSolderMaskColor(uint argValue);

        void SetState_3DCopperColor(uint argValue);

        void SetState_3DTopSilkScreenColor(uint argValue);

        void SetState_3DBotSilkScreenColor(uint argValue);

        void SetState_3DWorkspaceColorOpacity(float argValue);

        void SetState_3DBoardCoreColorOpacity(float argValue);

        void SetState_3DBoardPrepregColorOpacity(float argValue);

        void SetState_3DTopSolderMaskColorOpacity(float argValue);

        void SetState_3DBotSolderMaskColorOpacity(float argValue);

        void SetState_3DCopperColorOpacity(float argValue);

        void SetState_3DTopSilkScreenColorOpacity(float argValue);

        void SetState_3DBotSilkScreenColorOpacity(float argValue);

        void SetState_WorkspaceLuminanceVariation(int argValue);

        void SetState_BoardThicknessScaling(double argValue);

        void SetState_ShowMechanicalLayers([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_MechanicalLayersColorOpacity(float argValue);

        /// <summary>
        /// [In] matches the default direction for a by-value parameter, so it does not change how
        /// the boolean is marshalled.
        /// </summary>
        void SetState_ShowCutouts([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowRouteToolPath([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This string parameter lacks [In], but by-value strings are marshalled in only by
        /// default, so the BSTR still travels one way.
        /// </summary>
        void SetState_CameraViewName([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowDifferenceObjects();

        /// <summary>
        /// An object marked UnmanagedType.Interface is marshalled as an IUnknown pointer, so any
        /// COM object can be handed over here and in the import counterpart below.
        /// </summary>
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] object argParameters);

        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] object argParameters);

        /// <summary>
        /// Both out strings are BSTRs produced by the callee, which the marshaller copies into
        /// managed strings and then frees. The one-byte boolean return is separate from those two
        /// outputs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ViewConfigAsString([MarshalAs(UnmanagedType.BStr)] out string argConfigType, [MarshalAs(UnmanagedType.BStr)] out string argConfig);

        /// <summary>
        /// The result is the same interface type, so it can be passed straight back into CopyTo or
        /// CompareTo on another configuration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBGraphicalViewConfiguration1 Replicate();

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IPCBGraphicalViewConfiguration1 argViewConfig);

        /// <summary>
        /// The compare flags are passed by value alongside the other configuration's interface
        /// pointer, and HasChanged below takes the same flags type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CompareTo([In, MarshalAs(UnmanagedType.Interface)] IPCBGraphicalViewConfiguration1 argConfig, [In] TConfigCompareFlags argCompareFlags);

        void PushState();

        void PopState();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasChanged([In] TConfigCompareFlags argCompareFlags);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasChanged_CheckLastState();

        void ClearLastState();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplaySpecialStringsChanged();

        void CycleSingleLayerMode();

        void ResetSingleLayerMode();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Is3D();

        /// <summary>
        /// Each of these six draw-mode setters takes a single layer as its only input.
        /// </summary>
        void SetState_DrawModeAllFinal([In] TV7_Layer argLayer);

        void SetState_DrawModeAllDraft([In] TV7_Layer argLayer);

        void SetState_DrawModeAllHidden([In] TV7_Layer argLayer);

        void SetState_DrawModeShownFinal([In] TV7_Layer argLayer);

        void SetState_DrawModeShownDraft([In] TV7_Layer argLayer);

        void SetState_DrawModeShownToggle([In] TV7_Layer argLayer);

        TPCBViewMode GetState_ViewMode();

        void SetState_ViewMode([In] TPCBViewMode argValue);

        void DisableSpecialStringConversion([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ToggleLayerAllowed([In] TV7_Layer argLayer);

        /// <summary>
        /// The layer set crosses as an interface pointer and the result comes back as a one-byte
        /// boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualLayerSet([MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPerspective();

        void SetState_IsPerspective([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The active and forbidden layer sets are written and read as whole IPCB_LayerSet
        /// interfaces, not layer by layer.
        /// </summary>
        void SetState_ActiveLayers([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetState_ActiveLayers();

        void SetState_ForbiddenLayers([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetState_ForbiddenLayers();

        uint GetState_ComponentBodyRefPointColor();

        void SetState_ComponentBodyRefPointColor(uint argValue);

        uint GetState_ComponentBodySnapPointColor();

        void SetState_ComponentBodySnapPointColor(uint argValue);

        uint GetState_WorkspaceBeginColor();

        void SetState_WorkspaceBeginColor(uint argValue);

        uint GetState_WorkspaceEndColor();

        void SetState_WorkspaceEndColor(uint argValue);

        void Update3DWorkspaceColors();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowSpecialStringsHandles();

        void SetState_ShowSpecialStringsHandles([MarshalAs(UnmanagedType.I1)] bool argValue);

        TDrawModeEx GetState_KeepoutsDrawMode();

        void SetState_KeepoutsDrawMode([In] TDrawModeEx argDM);

        float GetState_KeepoutsOpacity();

        void SetState_KeepoutsOpacity([In] float argAlpha);

        TDrawModeEx GetState_WirebondsDrawMode();

        void SetState_WirebondsDrawMode([In] TDrawModeEx argDM);

        /// <summary>
        /// Wirebond opacity is keyed by layer, while the wirebond draw mode above takes no layer,
        /// so a single draw mode pairs with per-layer alpha.
        /// </summary>
        float GetState_WirebondsOpacity([In] TV7_Layer argLayer);

        void SetState_WirebondsOpacity([In] TV7_Layer argLayer, [In] float argAlpha);

        /// <summary>
        /// The allowed layers come back as an interface pointer wrapped for managed use, just like
        /// the other layer-set getters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetAllowedLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MechCoverLayerUpdated();

        void SetState_MechCoverLayerUpdated([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowTopPasteMask();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowBotPasteMask();

        void SetState_ShowTopPasteMask([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowBotPasteMask([MarshalAs(UnmanagedType.I1)] bool argValue);

        uint GetState_3DTopPasteMaskColor();

        uint GetState_3DBotPasteMaskColor();

        float GetState_3DTopPasteMaskColorOpacity();

        float GetState_3DBotPasteMaskColorOpacity();

        void SetState_3DTopPasteMaskColor(uint argValue);

        void SetState_3DBotPasteMaskColor(uint argValue);

        void SetState_3DTopPasteMaskColorOpacity(float argValue);

        void SetState_3DBotPasteMaskColorOpacity(float argValue);
    }

    /// <summary>
    /// This interface has its own Guid, so native objects are queried for it separately from the
    /// main configuration interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9E42FF22-D039-423B-AE35-7B2A6112DE36")]
    public interface IPCBGraphicalViewConfiguration2D_Imp
    {
        void DoNotUse_GetObject_0();
    }

    /// <summary>
    /// Section-view settings live on a separate interface with its own identifier, so callers must
    /// query for it rather than reach it through the main configuration interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("597A8E96-AFFB-442B-8177-F92F3DEADF6C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBSectionViewConfiguration
    {
        TSectionViewMode GetState_SectionViewMode();

        void SetState_SectionViewMode(TSectionViewMode argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SectionViewInverted();

        void SetState_SectionViewInverted([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The axis is selected by a plain int, and the same index must be used with each of the
        /// per-axis setters below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SectionViewAxisEnabled(int argxis);

        void SetState_SectionViewAxisEnabled(int argxis, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SectionViewAxisInverted(int argxis);

        void SetState_SectionViewAxisInverted(int argxis, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The axis color is an unsigned 32-bit value passed through unconverted, like the other
        /// colors.
        /// </summary>
        uint GetState_SectionViewAxisColor(int argxis);

        void SetState_SectionViewAxisColor(int argxis, uint argValue);
    }

    /// <summary>
    /// The byte backing type makes each value one byte wide, numbered 0, 1 and 2 in declaration
    /// order. Reordering or inserting members changes the numbers native code receives.
    /// </summary>
    public enum TConfigCompareFlag : byte
    {
        eConfigCompareExcludeLayerVisibility,
        eConfigCompareExcludeLayerVisibilityExceptSyntheticLayers,
        eConfigCompareDispaySpecialStringsChanged
    }

    /// <summary>
    /// First and Last bracket the enum, so a loop from First to Last visits 0, 1 and 2. A member
    /// added after the current last one is skipped until Last is moved to it.
    /// </summary>
    public static class TConfigCompareFlagConsts
    {
        public const TConfigCompareFlag First = TConfigCompareFlag.eConfigCompareExcludeLayerVisibility;
        public const TConfigCompareFlag Last = TConfigCompareFlag.eConfigCompareDispaySpecialStringsChanged;
    }
}
