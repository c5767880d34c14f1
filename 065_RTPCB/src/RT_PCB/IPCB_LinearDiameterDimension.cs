using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's linear diameter dimension, told apart by its interface; it adds no members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LinearDiameterDimension : IPCB_Dimension, IPCB_Group, IPCB_Primitive
    {
    }
}
