using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Orders background callbacks on a dispatcher: each pending callback is announced with
    /// <see cref="IncrementCallbacksCount"/> and later handed over with
    /// <see cref="EnqueueCallbackExecution"/>, which runs it on the dispatcher. A callback given to
    /// <see cref="SyncAndInvokeCallback"/> runs once every announced callback has run (at once when
    /// none is pending).
    /// </summary>
    public class CallbackSynchronizer
    {
        private readonly Dispatcher dispatcher;
        private readonly object sync = new object();
        private readonly List<Func<Dispatcher, Task>> waiting = new List<Func<Dispatcher, Task>>();
        private int pendingCount;

        public CallbackSynchronizer(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
        }

        public void IncrementCallbacksCount()
        {
            lock (sync)
            {
                pendingCount++;
            }
        }

        /// <summary>Runs <paramref name="callback"/> on the dispatcher and counts one announced callback as done.</summary>
        public void EnqueueCallbackExecution(Action callback)
        {
            dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    callback();
                }
                finally
                {
                    CallbackDone();
                }
            }));
        }

        /// <summary>Invokes <paramref name="callback"/> with the dispatcher after all announced callbacks have run.</summary>
        public void SyncAndInvokeCallback(Func<Dispatcher, Task> callback)
        {
            lock (sync)
            {
                if (pendingCount > 0)
                {
                    waiting.Add(callback);
                    return;
                }
            }

            callback(dispatcher);
        }

        private void CallbackDone()
        {
            List<Func<Dispatcher, Task>> ready;
            lock (sync)
            {
                if (pendingCount > 0)
                    pendingCount--;
                if (pendingCount > 0 || waiting.Count == 0)
                    return;
                ready = new List<Func<Dispatcher, Task>>(waiting);
                waiting.Clear();
            }

            foreach (Func<Dispatcher, Task> callback in ready)
                callback(dispatcher);
        }
    }
}
