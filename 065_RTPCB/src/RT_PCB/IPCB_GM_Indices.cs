/*
 * COM accessor that returns one integer from a native index list by position, and it offers no
 * count.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_PCB
{
    [ ComVisible(true),
      Guid("F13BD097-A144-4665-969F-C8BB2C9E65B5"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_Indices
    {
        int GetItem([In] int argIndex);
    }
}
