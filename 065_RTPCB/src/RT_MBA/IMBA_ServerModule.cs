using System;
using System.Runtime.InteropServices;

namespace RT_MBA
{
    /// <summary>
    /// The multi-board assembly server module.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMBA_ServerModule
    {
    }
}
