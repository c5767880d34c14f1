/*
 * Declares a COM interface that tells whether a user choice exists and reads or sets a suspended
 * flag, with bools marshalled as I1.
 */
using System.Runtime.InteropServices;

namespace RT_AnalyticsMonitorInterface;

[ComVisible(true)]
[Guid("D9997C2A-BC2E-4012-9E71-08BDC2F16AF1")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAnalyticsMonitorStatusChecker
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetHasUserChoice();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetSuspended();

    void SetSuspended([MarshalAs(UnmanagedType.I1)] bool argValue);
}
