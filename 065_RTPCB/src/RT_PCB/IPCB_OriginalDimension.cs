using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's original dimension, told apart by its interface; it adds no members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_OriginalDimension : IPCB_Dimension, IPCB_Group, IPCB_Primitive
    {
    }
}
