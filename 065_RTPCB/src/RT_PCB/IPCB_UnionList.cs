/*
 * Gives count-and-index access to IPCB_Union objects. Callers loop Get over the range bounded by
 * GetCount.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_UnionList
    {
        int GetCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Union Get(int argIndex);
    }
}
