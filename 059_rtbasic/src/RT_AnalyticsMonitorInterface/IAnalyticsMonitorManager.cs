/*
 * Declares a COM interface to read and set an allowed flag and to read a cookie id as a BSTR, with
 * bools passed as I1.
 */
using System.Runtime.InteropServices;

namespace RT_AnalyticsMonitorInterface;

[ComVisible(true)]
[Guid("DC9B623F-FD46-475A-9E75-C388702CF714")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAnalyticsMonitorManager
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetAllowed();

    void SetAllowed([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetCookieId();
}
