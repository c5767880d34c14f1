using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The users a user search found.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_Users2Result : IEDM_AsyncResult
    {

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IInterfaces GetUsers();
    }
}
