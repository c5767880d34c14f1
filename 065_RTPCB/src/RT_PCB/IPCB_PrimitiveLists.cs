using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's list of primitive lists: the groups of connected primitives a connectivity graph gives.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PrimitiveLists
    {
        int GetCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PrimitiveList Get(int argIndex);
    }
}
