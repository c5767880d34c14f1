/*
 * Declares a COM interface for report sessions. CreateReportSession returns a 64-bit id that every
 * other method takes, and values are added, reported and cleared by name. DestroyReportSession
 * takes that id.
 */
using System.Runtime.InteropServices;

namespace RT_AnalyticsMonitorInterface;

[ComVisible(true)]
[Guid("2678DFDB-95E2-412E-BC4E-E9B5E19CDD9B")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IAnalyticsMonitor2
{
    ulong CreateReportSession();

    void DestroyReportSession(ulong argId);

    void AddValue(ulong argId, [MarshalAs(UnmanagedType.BStr)] string argName, double argVal);

    void ReportValue(ulong argId, [MarshalAs(UnmanagedType.BStr)] string argName,
        TReportType argReportType, [MarshalAs(UnmanagedType.BStr)] string argReportName);

    void ClearValue(ulong argId, [MarshalAs(UnmanagedType.BStr)] string argName);

    void ClearAllValues(ulong argId);

    /// <summary>
    /// Gives its value through the out double and reports through the one-byte bool whether it did
    /// so, looked up by name and report type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool TryGetValue(ulong argId, [MarshalAs(UnmanagedType.BStr)] string argName,
        TReportType argReportType, out double argValue);
}
