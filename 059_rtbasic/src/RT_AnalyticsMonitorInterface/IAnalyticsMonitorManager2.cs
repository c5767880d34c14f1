/*
 * Declares a COM interface that adds locked and enabled flags to the manager, each read and set as
 * a one-byte bool.
 */
using System.Runtime.InteropServices;

namespace RT_AnalyticsMonitorInterface;

[ComVisible(true)]
[Guid("E8D9EE92-486F-44B5-B167-5D936D879B64")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAnalyticsMonitorManager2 : IAnalyticsMonitorManager
{
    /// <summary>
    /// Inherited members are redeclared with new because .NET COM interop lays out only an
    /// interface's own members, so their slot order must match the base.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetAllowed();

    new void SetAllowed([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetCookieId();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetLocked();

    void SetLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetEnabled();

    void SetEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
}
