using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's design rule IPCB_NetsToIgnoreRule: a rule of its kind (nets to ignore), told apart by
    /// its interface; it adds no members.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_NetsToIgnoreRule : IPCB_Rule, IPCB_Primitive
    {
    }
}
