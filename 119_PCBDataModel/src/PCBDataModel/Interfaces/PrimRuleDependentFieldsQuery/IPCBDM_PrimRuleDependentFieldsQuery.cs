/*
 * Declares an IUnknown COM contract for reading rule-dependent values of a primitive. Each query
 * takes an IPCB_ClientDataHandler and returns an int, bool, enum, struct or double. Routing,
 * relief, mask, plane and tenting values are all read this way, and GetSplitPlaneArcResolution is
 * the only member without a handler argument. Methods are bound by slot order, so their sequence
 * must be preserved.
 */
using System.Runtime.InteropServices;
using Basic;
using RT_PCB;

namespace PCBDataModel.Interfaces.PrimRuleDependentFieldsQuery;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("D2B86079-268E-42BB-9723-FC1AA4171103")]
public interface IPCBDM_PrimRuleDependentFieldsQuery
{
    int GetRoutingMinWidth([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    int GetRoutingViaWidth([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    TNetTopology GetTopology([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    int GetReliefConductorWidth([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    int GetReliefEntries([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    int GetReliefAirGap([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    int GetPasteMaskExpansion([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    int GetSolderMaskExpansion([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

    /// <summary>
    /// argDefault is a one-byte bool input passed with the handler, and the result is also
    /// marshalled as one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSolderMaskExpansionFromHole([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle, [In][MarshalAs(UnmanagedType.I1)] bool argDefault);

    /// <summary>
    /// This is the only query that takes a layer in addition to the handler, passed by value as
    /// TV7_Layer.
    /// </summary>
    int GetStackObjSolderMaskExpansion([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle, [In] TV7_Layer argMaskLayer);
    int GetPowerPlaneClearance([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    int GetPowerPlaneReliefExpansion([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    TPlaneConnectStyle GetPowerPlaneConnectStyle([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    /// <summary>
    /// Returns a TPadViaThermalReliefData struct by value, so the native and managed definitions of
    /// that struct must share the same layout.
    /// </summary>
    TPadViaThermalReliefData GetPadViaRuleThermalReliefData([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
    int GetSplitPlaneArcResolution();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsTentingTop([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsTentingBottom([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetPasteMaskEnabled([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetTopPasteMaskEnabled([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetBottomPasteMaskEnabled([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

    /// <summary>
    /// Whether percent mode is used and the percent itself are separate calls. The percent comes
    /// back as a double, while GetPasteMaskExpansion returns an int.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetPasteMaskUsePercent([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);

    double GetPasteMaskPercent([In][MarshalAs(UnmanagedType.Interface)] IPCB_ClientDataHandler argClientDataHandle);
}
