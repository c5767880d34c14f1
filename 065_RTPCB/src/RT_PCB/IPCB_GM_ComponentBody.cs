/*
 * COM interface whose only member is a parameterless void slot, which callers still bind to by
 * vtable position.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_PCB
{
    //-- "IPCB_GM_ComponentBody"
    [ ComVisible(true),
      Guid("AEBD93CD-187C-4502-B1AB-D31A19C23C71"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_ComponentBody
    {
        void DoNotUse_GetPartOpacity_0();
    }
}
