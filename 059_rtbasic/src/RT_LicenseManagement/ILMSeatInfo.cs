using System;
using System.Runtime.InteropServices;

namespace RT_LicenseManagement
{
    /// <summary>
    /// One seat of a license.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILMSeatInfo
    {
        // What the licence frame's repository reads of a seat (part 106).
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUserName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUsage();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExpiration();
    }
}
