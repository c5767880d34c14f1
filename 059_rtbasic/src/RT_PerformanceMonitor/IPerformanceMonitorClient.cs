using System;
using System.Runtime.InteropServices;

namespace RT_PerformanceMonitor
{
    /// <summary>
    /// The host reports the start and end of each window message it dispatches and of each
    /// synchronize check; made by IPerformanceMonitorFactory.CreatePerformanceMonitorClient.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPerformanceMonitorClient
    {
        void BeginDispatchMessage([In] uint argMessage);
        void EndDispatchMessage([In] uint argMessage);
        void BeginCheckSynchronize();
        void EndCheckSynchronize();
        void DoDispose();
    }
}
