/*
 * Adapts the host's performance-monitor callbacks to the communication client. Each begin/end call
 * builds a PerformanceEvent of the matching type and sends it. Dispatch events carry the message
 * number, and synchronize checks carry none. A failed send is logged as a warning at most once per
 * minute, tracked through the shared last-warning tick. DoDispose disposes the wrapped client only
 * when it implements IDisposable.
 */
using System;
using Melnotro.Performance.Communication;
using RT_LoggerInterfaces;
using RT_PerformanceMonitor;
using IPerformanceMonitorClient = RT_PerformanceMonitor.IPerformanceMonitorClient;
using PerformanceEventType = Melnotro.Performance.Communication.PerformanceEventType;

namespace Melnotro.Performance.DxpSdk;

internal sealed class DxpPerformanceMonitorClient : IPerformanceMonitorClient
{
    private const int LogSendEventFailurePeriodMs = 60000;
    private readonly Communication.IPerformanceMonitorClient performanceMonitorClient;
    private readonly ILogger logger;
    /// <summary>
    /// Tick count of the last failure warning. It starts at zero, so the first failure is logged
    /// unless the tick count itself is within a minute of zero.
    /// </summary>
    private int logSendEventFailureLastTime;

    public DxpPerformanceMonitorClient(Communication.IPerformanceMonitorClient performanceMonitorClient, ILogger logger)
    {
        this.performanceMonitorClient = performanceMonitorClient;
        this.logger = logger;
    }

    public void BeginDispatchMessage(uint argMessage)
    {
        PerformanceEvent e = new PerformanceEvent(PerformanceEventType.BeginDispatch, argMessage);
        if (!performanceMonitorClient.SendPerformanceEvent(ref e))
            LogSendEventFailure();
    }

    public void EndDispatchMessage(uint argMessage)
    {
        PerformanceEvent e = new PerformanceEvent(PerformanceEventType.EndDispatch, argMessage);
        if (!performanceMonitorClient.SendPerformanceEvent(ref e))
            LogSendEventFailure();
    }

    /// <summary>
    /// A synchronize check is reported with no message value.
    /// </summary>
    public void BeginCheckSynchronize()
    {
        PerformanceEvent e = new PerformanceEvent(PerformanceEventType.BeginCheckSynchronize);
        if (!performanceMonitorClient.SendPerformanceEvent(ref e))
            LogSendEventFailure();
    }

    public void EndCheckSynchronize()
    {
        PerformanceEvent e = new PerformanceEvent(PerformanceEventType.EndCheckSynchronize);
        if (!performanceMonitorClient.SendPerformanceEvent(ref e))
            LogSendEventFailure();
    }

    public void DoDispose()
    {
        if (performanceMonitorClient is IDisposable disposable)
            disposable.Dispose();
    }

    private void LogSendEventFailure()
    {
        int currTime = Environment.TickCount;
        // Suppresses the warning while the gap is at most a minute; e.g. last 1000 and now 50000
        // gives 49000, which is within 60000, so nothing is logged, while now 70000 gives 69000
        // and logs.
        if (Math.Abs(currTime - logSendEventFailureLastTime) <= LogSendEventFailurePeriodMs)
            return;
        // The timestamp is updated only when a warning is actually written, so the minute window
        // restarts from each logged failure rather than each failure.
        logSendEventFailureLastTime = currTime;
        logger?.Warn("Performance event sending has failed");
    }
}
