using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Licence check of a server module: whether a technology set is licensed.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IServerSecurity
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTechnologySetSupported([In, MarshalAs(UnmanagedType.BStr)] string argTechnologySet);
    }
}
