using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// The host's component net: a net of a component's pins, by name, with its pin aliases.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_ComponentNet
    {
        string Name { get; }

        IPCB_ComponentPinAlias[] Primitives { get; }
    }
}
