/*
 * Declares a COM interface over a board layer set: its name, member layers, active layer, locked,
 * current and view-from-bottom flags, an id, and a comparison of two layer sets under a view
 * configuration. Each inherited member is redeclared with new. .NET COM interop builds an IUnknown
 * interface's vtable only from the members declared on it, so the order of declarations here fixes
 * each slot.
 */
using System.Runtime.InteropServices;

namespace PCBInterfaces;

[ComVisible(true)]
[Guid("BA8D3E9C-4C2D-4AAD-AA5B-C14B0CB22CF9")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_BoardLayerSet2 : RT_PCB.IPCB_BoardLayerSet
{
    /// <summary>
    /// bool results and arguments marked I1 cross as a single byte rather than the four-byte
    /// default BOOL, so the native side must use a one-byte boolean to match.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_LayerSet GetLayers();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetName();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsLocked();

    new nint I_ObjectAddress();

    new Basic.TV7_Layer GetState_ActiveLayer();

    new void SetState_ActiveLayer(Basic.TV7_Layer argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_ViewFromBottom();

    new void SetState_ViewFromBottom([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsCurrent();

    new void SetName([MarshalAs(UnmanagedType.BStr)] string argValue);

    new void SetLayers(
        [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argValue
    );

    new void SetIsCurrent([MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetIsLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool PCBLayerSetsEqual(
        [In, MarshalAs(UnmanagedType.Interface)]
            RT_PCB.IPCB_LayerSet argLayerSet1,
        [In, MarshalAs(UnmanagedType.Interface)]
            RT_PCB.IPCB_LayerSet argLayerSet2,
        [In, MarshalAs(UnmanagedType.Interface)]
            GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig
    );

    new int GetState_Id();
}
