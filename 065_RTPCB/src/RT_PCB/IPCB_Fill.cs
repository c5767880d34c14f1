using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's PCB fill (a filled rectangle): its location.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Fill : IPCB_Primitive
    {
        int GetState_LocationX();

        int GetState_LocationY();
    }
}
