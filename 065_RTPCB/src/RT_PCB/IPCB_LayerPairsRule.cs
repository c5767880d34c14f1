using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_LayerPairsRule: the settings of its kind (layer pairs) that the
    /// comparison, the changes applier and the constraints manager read and set.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LayerPairsRule : IPCB_Rule, IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnforceLayerPairs();

        void SetState_EnforceLayerPairs([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
