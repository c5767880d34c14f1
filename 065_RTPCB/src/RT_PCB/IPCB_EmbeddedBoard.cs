using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's embedded board (a board placed in a panel): the path of the board document it shows.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_EmbeddedBoard : IPCB_Primitive
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DocumentPath();
    }
}
