using System;
using System.Runtime.InteropServices;

namespace Rt_AdvSim
{
    /// <summary>
    /// The simulation support server.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISimExternalSupport
    {
    }
}
