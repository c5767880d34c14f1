/*
 * Runs a System.Threading.Timer every precissionTicksPeriodMs milliseconds on a thread-pool
 * thread. Each tick calls the subscribed listeners whose period boundary was crossed since the
 * previous tick, then tells afterTick whether any of them returned true. Ticks, subscribing and
 * unsubscribing all lock the listener dictionary.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace PDNAnalyzer.Data.Common;

public class SynchronousTimer
{
    private Timer timer;
    private DateTime startTime;
    private ulong oldSpendMs = 0;
    private Action<bool> afterTick;

    private Dictionary<ISynchronousTimerListener, ulong> listeners = new Dictionary<ISynchronousTimerListener, ulong>();

    public SynchronousTimer(Action<bool> afterTick, int precissionTicksPeriodMs = 20)
    {
        this.startTime = DateTime.Now;
        this.afterTick = afterTick;
        timer = new Timer(OnTick);
        timer.Change(precissionTicksPeriodMs, precissionTicksPeriodMs);
    }

    public void Subscribe(ISynchronousTimerListener listener, ulong period)
    {
        lock (listeners)
        {
            // Dictionary.Add throws if the listener is already subscribed.
            listeners.Add(listener, period);
        }
    }

    public void Unsubscribe(ISynchronousTimerListener listener)
    {
        lock (listeners)
        {
            listeners.Remove(listener);
        }
    }

    private void OnTick(object? state)
    {
        lock (listeners)
        {
            bool somethingIsDone = false;
            var spendTime = (ulong)(DateTime.Now - this.startTime).TotalMilliseconds;
         
            // Iterating a key copy lets listeners subscribe or unsubscribe inside OnTick, since
            // the lock is re-entrant for the same thread.
            foreach (var listenerKey in new List<ISynchronousTimerListener>(listeners.Keys))
            {
                if (!listeners.TryGetValue(listenerKey, out var timerIterable)) continue;
                // Period 100 with ticks at 95 ms and then 115 ms gives 0 and 1, so the listener
                // fires once, even if several periods passed.
                var oldCountedIterations = (oldSpendMs / timerIterable);
                var currCountedIterations = (spendTime / timerIterable);

                if (oldCountedIterations != currCountedIterations)
                {
                    somethingIsDone |= listenerKey.OnTick();
                }
            }

            afterTick(somethingIsDone);
            oldSpendMs = spendTime;
        }
    }
}
