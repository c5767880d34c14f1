/*
 * Decouples producers from the shared queue: SendEvent only appends to a concurrent in-memory
 * buffer and signals a worker thread, which drains the buffer into the queue. When the queue
 * reports overflow, the rejected event is parked and the drain is retried after 100 ms, so event
 * order is kept. Manual-reset events carry the handshakes for stop request, stop completion, work
 * available and buffer drained.
 */
using System.Collections.Concurrent;
using System.Threading;

namespace Melnotro.Performance.Communication;

/// <summary>
/// Sends performance events from buffer to the performance queue.
/// </summary>
internal sealed class PerformanceMonitorClientThread<T> : Disposable where T : struct
{
    private readonly IClientPerformanceQueue<T> queue;
    private readonly int sendingQueueCapacity;
    private readonly ConcurrentQueue<T> performanceEvents = new ConcurrentQueue<T>();
    private readonly ManualResetEvent stopSendingEvent = new ManualResetEvent(false);
    private readonly ManualResetEvent isSendingStoppedEvent = new ManualResetEvent(false);
    private readonly ManualResetEvent readyToSendEvent = new ManualResetEvent(false);
    private readonly ManualResetEvent queueIsEmptyEvent = new ManualResetEvent(true);
    private readonly WaitableTimer retryTimer = new WaitableTimer(false);
    private readonly Thread thread;
    /// <summary>
    /// Guards StartSending and StopSending, and is cleared by the worker when it exits.
    /// </summary>
    private bool isSending;
    /// <summary>
    /// Holds an event that was already taken from the buffer but rejected by the queue. It is sent
    /// first on the next attempt, so it does not fall behind later events.
    /// </summary>
    private T? pendingEvent;

    public PerformanceMonitorClientThread(IClientPerformanceQueue<T> queue, int sendingQueueCapacity)
    {
        this.queue = queue;
        this.sendingQueueCapacity = sendingQueueCapacity;
        this.thread = new Thread(SendingLoopHandleErrors);
    }

    public void StartSending()
    {
        if (isSending)
        {
            return;
        }

        isSending = true;
        thread.Start();
    }

    public void StopSending()
    {
        if (!isSending)
        {
            return;
        }

        stopSendingEvent.Set();
        // Blocks with no timeout until the worker has left its loop.
        isSendingStoppedEvent.WaitOne();
    }

    public bool SendEvent(ref T performanceEvent)
    {
        if (performanceEvents.Count >= sendingQueueCapacity)
        {
            return false;
        }

        performanceEvents.Enqueue(performanceEvent);
        // Cleared before the worker is signalled, so the drain triggered here is what sets it
        // again.
        queueIsEmptyEvent.Reset();
        readyToSendEvent.Set();
        return true;
    }

    public bool WaitForSendEvents(int timeoutMs)
    {
        return queueIsEmptyEvent.WaitOne(timeoutMs);
    }

    private void SendingLoopHandleErrors()
    {
        try
        {
            SendingLoop();
        }
        catch (Exception e)
        {
            Logger.Error(e);
        }

        isSending = false;
        // Set even when the loop ended on an exception, so StopSending does not wait forever.
        isSendingStoppedEvent.Set();
    }

    private void SendingLoop()
    {
        WaitHandle[] waitHandles =
        [
            stopSendingEvent, 
            readyToSendEvent,
            retryTimer
        ];

        while (true)
        {
            // WaitAny reports the lowest index among signalled handles, so a stop request wins
            // over pending work.
            var waitIndex = WaitHandle.WaitAny(waitHandles);
            var waitHandle = waitHandles[waitIndex];
            if (waitHandle == stopSendingEvent)
            {
                break;
            }

            if (waitHandle != readyToSendEvent && waitHandle != retryTimer)
            {
                continue;
            }

            // Reset before draining, so an event buffered during the drain sets it again and
            // triggers another pass.
            readyToSendEvent.Reset();
            if (TrySendEvents())
            {
                queueIsEmptyEvent.Set();
            }
            else
            {
                // The timer was created auto-reset, so it wakes the loop once after 100 ms for a
                // retry.
                retryTimer.Set(100);
            }
        }
    }

    private bool TrySendEvents()
    {
        if (pendingEvent != null)
        {
            // Try to send last failed event
            var lastEvent = pendingEvent.Value;
            if (!TryEnqueueEvent(ref lastEvent))
            {
                return false;
            }
            pendingEvent = null;
        }

        while (performanceEvents.TryDequeue(out var performanceEvent))
        {
            // Try to send real events
            if (!TryEnqueueEvent(ref performanceEvent))
            {
                pendingEvent = performanceEvent;
                return false;
            }
        }
        return true;
    }

    private bool TryEnqueueEvent(ref T performanceEvent)
    {
        try
        {
            // A false result from Enqueue (closed session or no lock) still counts as delivered,
            // so that event is discarded rather than retried.
            queue.Enqueue(ref performanceEvent);
            return true;
        }
        catch (EventQueueOverflowException)
        {
            return false;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            stopSendingEvent.Dispose();
            isSendingStoppedEvent.Dispose();
            readyToSendEvent.Dispose();
            queueIsEmptyEvent.Dispose();
            retryTimer.Dispose();
        }
    }
}
