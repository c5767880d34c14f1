using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Dispatcher of schematic robot messages (begin/end modify, object added, ...).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_RobotManager
    {
        void SendMessage([In, MarshalAs(UnmanagedType.Interface)] object argSource, [In, MarshalAs(UnmanagedType.Interface)] object argDestination, ushort argMessageID, [In, MarshalAs(UnmanagedType.Interface)] object argMessageData);
    }
}
