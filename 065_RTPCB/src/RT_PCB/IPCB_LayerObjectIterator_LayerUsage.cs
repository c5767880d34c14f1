using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// A layer iterator that can be told whether single layer mode limits the layers it visits.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerObjectIterator_LayerUsage
    {
        void SetState_UseInSingleLayerMode([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
