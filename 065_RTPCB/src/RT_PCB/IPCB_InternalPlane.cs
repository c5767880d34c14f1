/*
 * Declares two COM interfaces for an internal plane layer, covering its name, used-by-primitives
 * flag, layer ids, owning layer stack, display name, copper thickness, pull-back distance and net
 * name. IPCB_InternalPlane_V7 repeats the same member list in the same order.
 */
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB;

//;IPCB_InternalPlane
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("3412645A-729D-45CF-BABE-86CB4D736107")]
public interface IPCB_InternalPlane : IPCB_ElectricalLayer
{
    nint I_ObjectAddress();
    string GetState_LayerName();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_UsedByPrims();
    void SetState_LayerName(string argName);

    void SetState_UsedByPrims([MarshalAs(UnmanagedType.I1)] bool argValue);
    TV7_Layer V7_LayerID();
    TV6_Layer V6_LayerID();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerStackBase LayerStack();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsInLayerStack();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_LayerDisplayName(TLayerNameDisplayMode argValue);
    int GetState_CopperThickness();
    void SetState_CopperThickness(int argValue);
    int GetState_PullBackDistance();

    string GetState_NetName();

    /// <summary>
    /// This pull-back setter follows the net-name getter rather than its own getter. The declared
    /// order is the slot order, so grouping the accessors together would move them onto other
    /// slots.
    /// </summary>
    void SetState_PullBackDistance(int argDist);
    void SetState_NetName(string argName);
}

//;IPCB_InternalPlane_V7

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("B9FE717C-6463-4DB6-97C8-5C5C58A85CA9")]
public interface IPCB_InternalPlane_V7 : IPCB_InternalPlane
{
    /// <summary>
    /// In .NET COM interop, an IUnknown-based interface lays out only the members it declares
    /// itself, so the base members are repeated here to keep their native slots. Any change to
    /// IPCB_InternalPlane's list must be made here too, in the same order.
    /// </summary>
    nint I_ObjectAddress();
    string GetState_LayerName();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_UsedByPrims();
    void SetState_LayerName(string argName);

    void SetState_UsedByPrims([MarshalAs(UnmanagedType.I1)] bool argValue);
    TV7_Layer V7_LayerID();
    TV6_Layer V6_LayerID();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_LayerStackBase LayerStack();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsInLayerStack();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_LayerDisplayName(TLayerNameDisplayMode argValue);

    int GetState_CopperThickness();
    void SetState_CopperThickness(int argValue);
    int GetState_PullBackDistance();

    string GetState_NetName();

    void SetState_PullBackDistance(int argDist);
    void SetState_NetName(string argName);
}
