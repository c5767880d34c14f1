using System;
using System.Runtime.InteropServices;

namespace RT_PerformanceMonitor
{
    /// <summary>
    /// Makes the performance monitor client of a session; the logger set first is handed to each client.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPerformanceMonitorFactory
    {
        void SetLogger([In, MarshalAs(UnmanagedType.Interface)] RT_LoggerInterfaces.ILogger argLogger);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPerformanceMonitorClient CreatePerformanceMonitorClient([In, MarshalAs(UnmanagedType.BStr)] string argSessionID);
    }
}
