using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's net with its routed signal length and whether its length is left out of checks.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Net2 : IPCB_Net, IPCB_Group, IPCB_Primitive
    {
        int GetState_SignalLength();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsDisabledLength();

        double GetState_DelayTotal();

        long GetState_RoutedLength64();

        /// <summary>
        /// The Manhattan length of the net's connections still unrouted (0 when all are routed).
        /// </summary>
        long GetState_ManhattanLength();
    }
}
