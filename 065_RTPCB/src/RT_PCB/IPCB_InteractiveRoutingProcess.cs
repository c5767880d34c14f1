/*
 * Declares the COM interface through which managed code reads and changes the settings of an
 * interactive routing process: its board, net and layers, track width and via choices, corner,
 * gloss and hugging styles, and many on/off routing options. Most settings have a GetState_ and
 * SetState_ pair. The Next methods and the two Edit methods take no argument. The interface is
 * IUnknown-based, so each method binds by its position in the declared order, not by name.
 * Inserting, removing or reordering a member shifts every call after it onto the wrong native
 * slot.
 */
using Basic;
using Miscellaneous;
using RT_InteractiveProcess;
using RT_ParameterList;
using System.Runtime.InteropServices;

namespace RT_PCB;

//;IPCB_InteractiveRoutingProcess

[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[Guid("B52BE2E5-F20C-4E12-9AA8-E2EEC4FA1EFB")]
public interface IPCB_InteractiveRoutingProcess : IPCB_CustomInteractiveRoutingProcess
{
    TInteractiveProcessId GetState_ProcessId();

    void BeginUpdate();

    void EndUpdate();

    /// <summary>
    /// The returned interface pointer is wrapped in a runtime callable wrapper, and a null native
    /// pointer arrives as null, so callers should check the result before use.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Board GetState_Board();

    /// <summary>
    /// Every bool in this interface, whether returned or passed in, is marshalled as a one-byte
    /// value (I1). Leaving the attribute off would change the size the native side sees.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_AllowViaPushing();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_AutoRemoveAntennas();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_AutoRemoveLoops();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_AutoTerminateRouting();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CornerRounding();

    TV7_Layer GetState_CurrentLayer();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DisplayClearanceBounds();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_FollowMouseTrail();
    TGlossEffort GetState_GlossEffort();
    int GetState_HoleSize();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Net GetState_Net();
    
    TV7_Layer GetState_NextLayer();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PickupWidthFromExistingRoutes();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_PinSwapping();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ReduceClearanceDisplayArea();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_RestrictTo9045();

    /// <summary>
    /// GetState_RouteMode returns the single current mode. GetState_RouteModeEnabled below answers
    /// for one mode at a time, taking the mode to query as its argument.
    /// </summary>
    TAdvancedRouteMode GetState_RouteMode();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_RouteModeEnabled(TAdvancedRouteMode argMode);

    TRoutingCornerStyle GetState_RoutingCornerStyle();

    TCoordPoint GetState_RoutingPoint();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_RoutingViaStyleRule GetState_RoutingViaStyleRule();

    TRoutingWidthMode GetState_RoutingWidthMode();
    int GetState_SubnetJumperLength();
    int GetState_ViaDiameter();
    int GetState_ViaLayerPair();

    TRoutingWidthMode GetState_ViaSizeMode();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_PadViaTemplate GetState_ViaTemplate();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ViaTemplateChanged();

    int GetState_Width();
    TRoutingWidthMode NextRoutingWidthMode();
    int NextViaLayerPair();

    TRoutingWidthMode NextViaSizeMode();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_PadViaTemplate NextViaTemplate();
    void SetState_AllowViaPushing([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_AutoRemoveAntennas([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_AutoRemoveLoops([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_AutoTerminateRouting([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_CornerRounding([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// On a by-value parameter, [In] matches the default direction, so it states intent without
    /// changing how the value is marshalled.
    /// </summary>
    void SetState_CurrentLayer([In] TV7_Layer argValue);
    void SetState_DisplayClearanceBounds([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_FollowMouseTrail([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_GlossEffort(TGlossEffort argValue);
    void SetState_HoleSize(int argValue);
    /// <summary>
    /// The net goes in as a COM interface pointer taken from its wrapper, and passing null sends a
    /// null pointer.
    /// </summary>
    void SetState_Net([In][MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
    void SetState_NextLayer(TV7_Layer argValue);
    void SetState_InternalNextLayer(TV7_Layer argValue);

    void SetState_PickupWidthFromExistingRoutes([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_PinSwapping([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_ReduceClearanceDisplayArea([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_RestrictTo9045([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_RouteMode(TAdvancedRouteMode argValue);
    /// <summary>
    /// Sets the flag for the mode given as the first argument, mirroring the per-mode query
    /// GetState_RouteModeEnabled.
    /// </summary>
    void SetState_RouteModeEnabled(TAdvancedRouteMode argMode, [MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_RoutingCornerStyle(TRoutingCornerStyle argValue);
    void SetState_RoutingPoint(TCoordPoint argValue);
    void SetState_RoutingWidthMode(TRoutingWidthMode argValue);

    void SetState_SubnetJumperLength(int argValue);

    void SetState_ViaDiameter(int argValue);
    void SetState_ViaLayerPair(int argValue);

    void SetState_ViaSizeMode(TRoutingWidthMode argValue);
    void SetState_ViaTemplate([In][MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplate argValue);
    void SetState_Width(int argValue);

    void EditRoutingViaStyleRule();

    TRoutingWidthMode GetTrackWidthMode([In][MarshalAs(UnmanagedType.I1)] bool argCheckPickupTrackWidth);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_ViaCombinationManagerInterface GetState_ViaCombinationManager();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_FollowMode();

    int GetState_PadEntryStability();
    void SetState_PadEntryStability(int argNewValue);

    THuggingStyle GetState_HuggingStyle();
    void SetState_HuggingStyle(THuggingStyle argNewValue);
    /// <summary>
    /// Miter size, minimum arc size and impedance travel as doubles, while the widths, hole size,
    /// via diameter and other sizes here are ints.
    /// </summary>
    double GetState_MiterSize();
    void SetState_MiterSize(double argNewValue);
    double GetState_MinimumArcSize();
    void SetState_MinimumArcSize(double argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_NetList GetState_NetList();

    TGlossEffort GetState_NeighborGlossEffort();
    void SetState_NeighborGlossEffort(TGlossEffort argNewValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_LegacyRouter();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_RoutingOptionsPage GetRoutingOptions();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_AutoNecking();
    void SetState_AutoNecking([MarshalAs(UnmanagedType.I1)] bool argValue);

    double GetState_Impedance();

    /// <summary>
    /// The message comes back through an out BSTR. The interop marshaller copies it into a managed
    /// string and frees the native one, and a null BSTR arrives as null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ProjectAvailableForPinSwap([MarshalAs(UnmanagedType.BStr)] out string argErrorMessage);

    void EditMaxMinWidthRule();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_MaxMinWidthConstraint GetState_WidthRule();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_ShowLengthGauge();
    void SetState_ShowLengthGauge([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_DifferentialPairsRoutingRule GetState_DiffPairRule();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_DifferentialPair GetState_DifferentialPair();
}
