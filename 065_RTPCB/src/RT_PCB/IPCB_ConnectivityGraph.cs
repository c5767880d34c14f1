using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ConnectivityGraph
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PrimitiveList GetSimplestPath([MarshalAs(UnmanagedType.Interface)] IPCB_Pad argPad1, [MarshalAs(UnmanagedType.Interface)] IPCB_Pad argPad2);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PrimitiveLists GetConnectedPrimitives();
    }
}
