/*
 * Server side of a performance session. It owns the queue named after the session id and a
 * receiving thread that reads events from it and reports each one through OnPerformanceEvent.
 * Listening is started and stopped explicitly, and disposing stops it before the thread and queue
 * are released.
 */
namespace Melnotro.Performance.Communication;

/// <summary>
/// Listens to performance event messages and calls back on received performance event.
/// </summary>
public sealed class PerformanceMonitorServer : Disposable, IPerformanceMonitorServer
{
    private readonly IServerPerformanceQueue<PerformanceEvent> performanceQueue;
    private readonly PerformanceMonitorServerThread<PerformanceEvent> receivingThread;

    public PerformanceEventCallback<PerformanceEvent>? OnPerformanceEvent { get; set; }

    public PerformanceMonitorServer(string sessionId)
    {
        performanceQueue = new ServerPerformanceQueue<PerformanceEvent>(PerformanceQueue.GetQueueName(sessionId));
        receivingThread = new PerformanceMonitorServerThread<PerformanceEvent>(performanceQueue, PerformanceEventCallback);
    }

    public void StartListening()
    {
        receivingThread.StartListening();
    }

    public void StopListening()
    {
        receivingThread.StopListening();
    }

    public bool IsListening(int timeoutMs)
    {
        return receivingThread.IsListening.WaitOne(timeoutMs);
    }

    /// <summary>
    /// The thread holds this wrapper rather than the property value, so the handler can be assigned
    /// or replaced after construction. While no handler is set, events are ignored.
    /// </summary>
    private void PerformanceEventCallback(ref PerformanceEvent performanceEvent, int timeSendMs)
    {
        OnPerformanceEvent?.Invoke(ref performanceEvent, timeSendMs);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            receivingThread.StopListening();
            receivingThread.Dispose();
            (performanceQueue as IDisposable)?.Dispose();
        }
    }
}
