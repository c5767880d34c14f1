/*
 * COM list of TGeometryLayer values read through Count and GetItem, which the layer map returns
 * for its solder and paste queries.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_PCB
{
    //-- "IPCB_GM_LayerList Interface"
    [ ComVisible(true),
      Guid("2CA6A6A9-7D52-4271-9543-B701CD03097B"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_LayerList
    {
        int Count(); 
        TGeometryLayer GetItem([In] int argIndex);
    }
}
