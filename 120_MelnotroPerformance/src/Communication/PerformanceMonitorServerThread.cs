/*
 * Runs a background thread that drains a cross-process performance queue and passes each event to
 * a callback. StartListening starts the thread, which enables enqueueing, signals IsListening,
 * then waits on either the stop event or the queue's handle and dequeues at most one event per
 * wake-up. StopListening sets the stop event and blocks until the loop's finally block has reset
 * IsListening and disabled enqueueing, and the stopped event is set. An exception in the loop is
 * logged, and the stopped event is still set.
 */
using System.Threading;

namespace Melnotro.Performance.Communication;

internal sealed class PerformanceMonitorServerThread<T> : Disposable
    where T : struct
{
    public delegate void EventCallback(ref T performanceEvent, int timeSendMs);

    private readonly IServerPerformanceQueue<T> queue;

    private readonly Thread thread;

    private readonly ManualResetEvent isListeningEvent = new(false);

    private readonly ManualResetEvent stopListenEvent = new(false);

    private readonly ManualResetEvent isListeningStoppedEvent = new(false);

    private readonly EventCallback? eventCallback;

    public PerformanceMonitorServerThread(IServerPerformanceQueue<T> queue,
        EventCallback? eventCallback)
    {
        this.queue = queue;
        this.eventCallback = eventCallback;
        thread = new Thread(ListeningLoopHandleErrors);
    }

    public void StartListening()
    {
        thread.Start();
    }

    public void StopListening()
    {
        // A thread that was never started would never release the wait below.
        if (thread.ThreadState.HasFlag(ThreadState.Unstarted))
        {
            return;
        }

        stopListenEvent.Set();
        isListeningStoppedEvent.WaitOne();
    }

    public WaitHandle IsListening => isListeningEvent;

    private void ListeningLoopHandleErrors()
    {
        try
        {
            ListeningLoop();
        }
        catch (Exception exception)
        {
            Logger.Error(exception);
        }

        // Set outside the try so that StopListening's wait also returns when ListeningLoop threw.
        isListeningStoppedEvent.Set();
    }

    private void ListeningLoop()
    {
        // EnableEnqueue and DisableEnqueue both run on this thread, which matters because the
        // enabled mutex they take and release belongs to the thread that acquired it.
        queue.EnableEnqueue();
        isListeningEvent.Set();

        try
        {
            WaitHandle queueHandle = queue.Handle;
            WaitHandle[] handles = [ stopListenEvent, queueHandle ];

            while (true)
            {
                // When both handles are signalled, WaitAny returns the lowest index, so the stop
                // event at index 0 wins and events still in the queue are left undrained.
                int handleIndex = WaitHandle.WaitAny(handles);

                if (handles[handleIndex] == stopListenEvent)
                {
                    return;
                }

                if (handles[handleIndex] == queueHandle)
                {
                    // The server queue's handle is manual-reset and cleared only once the queue is
                    // empty, so the loop keeps waking and dequeuing one event per pass until the
                    // queue is drained.
                    if (queue.TryDequeue(out T performanceEvent, out int timeSendMs))
                    {
                        eventCallback?.Invoke(ref performanceEvent, timeSendMs);
                    }
                }
            }
        }
        finally
        {
            // Runs on every exit, normal or exceptional, so IsListening never stays set after the
            // loop ends and the enabled mutex is released.
            isListeningEvent.Reset();
            queue.DisableEnqueue();
        }
    }

    #region IDisposable

    /// <summary>
    /// Releases only the three events; the queue is not disposed here.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            isListeningEvent.Dispose();
            stopListenEvent.Dispose();
            isListeningStoppedEvent.Dispose();
        }
    }

    #endregion
}
