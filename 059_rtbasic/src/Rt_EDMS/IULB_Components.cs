using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The components a vault request found.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_Components
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_Component GetFirst();
    }
}
