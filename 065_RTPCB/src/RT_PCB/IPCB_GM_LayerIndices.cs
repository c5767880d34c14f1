/*
 * COM list of integer layer indices, read by pairing Count with GetItem over each position.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_PCB
{
    [ ComVisible(true),
      Guid("ED0CED15-BA37-48F6-B6AB-C672DFB162A3"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_LayerIndices
    {
        int Count();
        int GetItem([In] int argIndex);
    }
}
