using System;
using System.Runtime.InteropServices;

namespace Rt_Portal
{
    /// <summary>
    /// The operator (user) signed in to the portal.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPortalOperator
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAccountGUID();
    }
}
