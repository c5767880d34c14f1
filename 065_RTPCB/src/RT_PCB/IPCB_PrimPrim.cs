using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The board's copper connectivity queries (part 116's reuse topology asks them of the board).
    /// Each answers a temporary group, or null; the caller destroys the group through the PCB server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PrimPrim
    {
        /// <summary>The primitives joined to argPrimitive by copper.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Group GetPrimsConnectedByCopper([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        /// <summary>The copper primitives that join argPad to argOtherPad.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Group GetCopperPrimsBetweenPad([MarshalAs(UnmanagedType.Interface)] IPCB_Pad argPad, [MarshalAs(UnmanagedType.Interface)] IPCB_Pad argOtherPad);
    }
}
