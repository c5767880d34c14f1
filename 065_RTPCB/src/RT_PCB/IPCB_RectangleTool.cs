using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's rectangle tool (a smart union drawn as a rectangle): its centre.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_RectangleTool : IPCB_Primitive
    {
        int GetState_XCenter();

        int GetState_YCenter();
    }
}
