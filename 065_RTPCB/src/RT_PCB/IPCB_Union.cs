/*
 * Reads a union's name, its index and its TUnionTypeID kind from the host.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Union
    {
        string GetState_Name();

        int GetState_UnionIndex();

        TUnionTypeID GetState_Type();
    }
}
