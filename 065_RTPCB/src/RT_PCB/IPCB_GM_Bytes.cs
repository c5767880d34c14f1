/*
 * Exposes a native byte block as its length from Size and a raw pointer-sized address from Data.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_PCB
{
    [ ComVisible(true),
      Guid("7376A71F-E657-460B-9406-FFEC92E2377F"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_Bytes
    {
        int Size();
        nint Data();
    }
}
