using System;
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_InternalPlane (IPCB_InternalPlane.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ElectricalLayer : IPCB_LayerObject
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
    }
}
