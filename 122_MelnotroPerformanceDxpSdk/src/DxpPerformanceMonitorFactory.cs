/*
 * COM-visible factory that wraps a new communication client for each session ID in the
 * DxpPerformanceMonitorClient adapter.
 */
using System.Runtime.InteropServices;
using Melnotro.Performance.Communication;
using RT_LoggerInterfaces;
using RT_PerformanceMonitor;
using IPerformanceMonitorClient = RT_PerformanceMonitor.IPerformanceMonitorClient;

namespace Melnotro.Performance.DxpSdk;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class DxpPerformanceMonitorFactory : IPerformanceMonitorFactory
{
    private ILogger logger;

    public void SetLogger(ILogger argLogger)
    {
        logger = argLogger;
    }

    public IPerformanceMonitorClient CreatePerformanceMonitorClient(string argSessionID)
    {
        // The logger is captured here, possibly null, so a later SetLogger does not reach clients
        // already created.
        return new DxpPerformanceMonitorClient(new PerformanceMonitorClient(argSessionID, 10000), logger);
    }
}
