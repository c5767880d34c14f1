using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's via stitching options: the net the stitching vias take.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ViaStitchingOptions
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Net GetState_Net();
    }
}
