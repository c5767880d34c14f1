using System;
using System.Runtime.InteropServices;
using PCBInterfaces;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_BoardLayerSet2 (IPCB_BoardLayerSet2.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BoardLayerSet
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetLayers();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsLocked();

        nint I_ObjectAddress();

        Basic.TV7_Layer GetState_ActiveLayer();

        void SetState_ActiveLayer(Basic.TV7_Layer argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ViewFromBottom();

        void SetState_ViewFromBottom([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsCurrent();

        void SetName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetLayers([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argValue );

        void SetIsCurrent([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetIsLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PCBLayerSetsEqual([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet1, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet2, [In, MarshalAs(UnmanagedType.Interface)] GraphicalViewConfigurationInterface.IPCBGraphicalViewConfiguration1 argViewConfig );

        int GetState_Id();
    }
}
