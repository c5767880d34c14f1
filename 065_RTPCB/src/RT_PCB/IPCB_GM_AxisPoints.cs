/*
 * COM view of an indexed list of coordinate points: Count gives its size, and GetItem reads one
 * TCoordPoint by index.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_PCB
{
    //-- "IPCB_GM_AxisPoints Interface"
    [ ComVisible(true),
      Guid("BFF09255-379D-4458-80E2-F5F4089F0132"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_AxisPoints
    {
        int Count(  );
        TCoordPoint GetItem([In] int argIndex);
    }
}
