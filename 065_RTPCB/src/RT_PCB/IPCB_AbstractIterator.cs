using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_GroupIterator (IPCB_GroupIterator.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_AbstractIterator
    {
        nint I_ObjectAddress();

        IPCB_Primitive FirstPCBObject();

        IPCB_Primitive NextPCBObject();

        void SetState_FilterAll();

        void AddFilter_ObjectSet(TObjectSet argObjectSet);

        void AddFilter_LayerSet([In] ref TV6_LayerSet argLayerSet);

        void AddFilter_LayerSet([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        void DoNotUse_AddFilter_LayerSet_7();

        void AddFilter_IPCB_LayerSet([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        void AddFilter_LayerSetA(Basic.TV7_Layer[] argLayerSet);

        void AddFilter_Area(int argx1, int argy1, int argx2, int argy2);

        void AddFilter_AllLayers();
    }
}
