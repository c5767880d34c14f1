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

        /// <summary>
        /// The primitives on the shortest connected path from one primitive (a pad or a via) to
        /// another, in path order; null when they are not connected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PrimitiveList FindShortestPath([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrim1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrim2);
    }
}
