using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Restates every IPCB_LayerIterator member with new, in the base order, so the vtable lines up
    /// and implementers can name them through this interface; LayerObject follows the last
    /// inherited slot.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerObjectIterator : IPCB_LayerIterator
    {
        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean First();

        new void SetBeforeFirst();

        [return: MarshalAs(UnmanagedType.I1)]
        new Boolean Next();

        new Basic.TV7_Layer Layer();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerIterator AddFilter_SignalLayers();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerIterator AddFilter_ElectricalLayers();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerIterator AddFilter_InternalPlaneLayers();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerIterator AddFilter_MechanicalLayers();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerIterator AddFilter_MiscLayers();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerIterator AddFilter_LayerSet([MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayerSet);

        new void DoNotUse_AddFilter_LayerSet_10();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerObject LayerObject();
    }
}
