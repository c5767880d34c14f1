using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's pin alias in a component net: the pin's designator, and whether it stands for a pad.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ComponentPinAlias
    {
        string Designator { get; }

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPinPad();
    }
}
