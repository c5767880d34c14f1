/*
 * Declares a COM interface with begin and end calls that return one-byte bools, a reset, and a
 * call that sends to analytics.
 */
using System.Runtime.InteropServices;

namespace RT_AnalyticsSch;

[ComVisible(true)]
[Guid("8E99017E-9697-42C3-A1F6-BD6A036F7612")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IBasicLogger
{
    [return: MarshalAs(UnmanagedType.I1)]
    bool BeginLog();

    [return: MarshalAs(UnmanagedType.I1)]
    bool EndLog();

    void Reset();

    void SendToAnalytics();
}
