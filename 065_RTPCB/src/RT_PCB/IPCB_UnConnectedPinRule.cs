using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_UnConnectedPinRule: a rule of its kind (un connected pin), told
    /// apart by its interface; it adds no members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_UnConnectedPinRule : IPCB_Rule, IPCB_Primitive
    {
    }
}
