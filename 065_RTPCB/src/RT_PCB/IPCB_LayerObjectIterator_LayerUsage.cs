using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// A layer iterator that can be told whether single layer mode limits the layers it visits; it
    /// repeats the layer iterator's members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerObjectIterator_LayerUsage
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseInSingleLayerMode();
        void SetState_UseInSingleLayerMode([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool First();
        void SetBeforeFirst();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Next();
        Basic.TV7_Layer Layer();
        IPCB_LayerIterator AddFilter_SignalLayers();
        IPCB_LayerIterator AddFilter_ElectricalLayers();
        IPCB_LayerIterator AddFilter_InternalPlaneLayers();
        IPCB_LayerIterator AddFilter_MechanicalLayers();
        IPCB_LayerIterator AddFilter_MiscLayers();
        IPCB_LayerIterator AddFilter_LayerSet(IPCB_LayerSet argLayerSet);
        void DoNotUse_AddFilter_LayerSet_10();
    }
}
