/*
 * Client side of a performance session. It buffers events in memory, and a background thread
 * copies them into the shared queue named after the session id. The thread starts in the
 * constructor, so events can be submitted at once. Disposing stops the thread and waits for it
 * before the queue is released.
 */
namespace Melnotro.Performance.Communication;

/// <summary>
/// Track performance and send events to the server.
/// </summary>
public sealed class PerformanceMonitorClient : Disposable, IPerformanceMonitorClient
{
    private const int DefaultSendingQueueCapacity = 10000;

    private readonly IClientPerformanceQueue<PerformanceEvent> performanceQueue;
    private readonly PerformanceMonitorClientThread<PerformanceEvent> sendingThread;

    public PerformanceMonitorClient(string sessionId, int sendingQueueCapacity = DefaultSendingQueueCapacity)
    {
        performanceQueue = new ClientPerformanceQueue<PerformanceEvent>(PerformanceQueue.GetQueueName(sessionId));
        sendingThread = new PerformanceMonitorClientThread<PerformanceEvent>(performanceQueue, sendingQueueCapacity);
        sendingThread.StartSending();
    }

    /// <summary>
    /// Returns false and drops the event when the in-memory buffer already holds
    /// sendingQueueCapacity events.
    /// </summary>
    public bool SendPerformanceEvent(ref PerformanceEvent performanceEvent)
    {
        return sendingThread.SendEvent(ref performanceEvent);
    }

    public bool WaitForSendEvents(int timeoutMs)
    {
        return sendingThread.WaitForSendEvents(timeoutMs);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            sendingThread.StopSending();
            sendingThread.Dispose();
            (performanceQueue as IDisposable)?.Dispose();
        }
    }
}
