using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Performance.StackWalk
{
    public sealed class CallstackCapturer : Disposable,
                                            ICallstackCapturer
    {
        #region Implementation

        private delegate void CaptureCallstackDelegate();

        /// <summary>
        /// A maxThreadSuspendTimeMs of zero or less turns off the suspend time check. Both capture
        /// rates are divided into 1000, so they must not be zero.
        /// </summary>
        public CallstackCapturer(int processId, int threadId, int normalCaptureRate, int alertCaptureRate, int alertMaxTimeMs, bool asyncDumpCallstacks = true, int maxThreadSuspendTimeMs = -1)
        {
            this.threadId = threadId;
            this.normalCaptureRate = normalCaptureRate;
            this.alertCaptureRate = alertCaptureRate;
            this.alertMaxTimeMs = alertMaxTimeMs;
            this.asyncDumpCallstacks = asyncDumpCallstacks;
            this.maxThreadSuspendTimeMs = maxThreadSuspendTimeMs;

            // The capturer starts in normal mode, with only the latest callstack kept and nothing
            // collected.
            CaptureCallstack = CaptureNormalCallstack;
            SetDelayBetweenCaptures(normalCaptureRate);

            stackWalker = new StackWalker(processId);
            var options = stackWalker.Options;
            options.CollectDebugSymbols = true;
            options.CollectManagedFrames = true;
            options.CollectInternalDebugInfo = DisplayDebugInfo;
            // Prepare runs here, on the constructing thread, so setup errors reach the caller
            // instead of the capture thread.
            stackWalker.Prepare();
        }

        /// <summary>
        /// Starts the capture.
        /// </summary>
        public void StartCapture()
        {
            workerThread = new Thread(CaptureLoopHandleErrors)
                           {
                               Name = "Callstack capture thread"
                           };
            workerThread.Start();
        }

        /// <summary>
        /// Stops the capture.
        /// </summary>
        public void StopCapture()
        {
            // Blocks until the capture thread sets isTerminatedEvent. If StartCapture was never
            // called, this wait never returns.
            terminateEvent.Set();
            // It is called from main thread and must be synchronized
            isTerminatedEvent.WaitOne();
        }

        /// <summary>
        /// Sets the capture rate to normal. Called when no delays for main thread detected.
        /// </summary>
        public void SetNormalCaptureRate()
        {
            ChangeCaptureRate(false);
        }

        /// <summary>
        /// Sets the capture rate to alert. Called when major delay for main thread detected.
        /// </summary>
        public void SetAlertCaptureRate(string comment)
        {
            ChangeCaptureRate(true, comment);
        }

        public event DumpCallstacksEventHandler DumpCallstacksEvent;

        public event ThreadSuspendTimeExceededEventHandler ThreadSuspendTimeExceededEvent;

        /// <summary>
        /// Capture loop entry.
        /// </summary>
        private void CaptureLoopHandleErrors()
        {
            // Any error is logged instead of escaping the thread, so isTerminatedEvent is always
            // set and StopCapture cannot hang.
            try
            {
                CaptureLoop();
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }

            isTerminatedEvent.Set();
        }

        private void CaptureLoop()
        {
            var waitTerminateOrCaptureRateChanged = new WaitHandle[]
                                                    {
                                                        terminateEvent,
                                                        captureRateChangeEvent,
                                                        alertTimer
                                                    };

            // Each wait restarts the full delay, so a rate change or timer signal pushes the next
            // capture back by up to one delay.
            while (true)
            {
                // wait until terminate event or delay between captures
                var waitResult = WaitHandle.WaitAny(waitTerminateOrCaptureRateChanged,
                                                    delayBetweenCapturesMs);
                // A timeout means no event fired during the delay, so it is time to take a sample.
                if (waitResult == WaitHandle.WaitTimeout)
                {
                    CaptureCallstack();
                    continue;
                }

                var waitObject = waitTerminateOrCaptureRateChanged[waitResult];
                // WaitAny returns the lowest signalled index, so termination takes priority over
                // rate changes and the timer.
                if (waitObject == terminateEvent)
                    break;
                if (waitObject == captureRateChangeEvent)
                {
                    OnCaptureRateChange();
                    continue;
                }

                if (waitObject == alertTimer)
                    OnAlertTimer();
            }
        }

        /// <summary>
        /// Runs on the caller's thread and only records the wanted state. The capture thread
        /// applies it, so all capture state changes stay on one thread.
        /// </summary>
        private void ChangeCaptureRate(bool alert, string comment = null)
        {
            // A repeated request for the current state is ignored, so a second alert keeps its
            // original comment.
            if (setAlert == alert)
                return;
            setAlert = alert;
            if (alert)
                alertComment = comment;
            // This is an auto-reset event, so several rapid changes can merge into one wake-up;
            // OnCaptureRateChange then acts only on the latest setAlert.
            captureRateChangeEvent.Set();
        }

        private void OnCaptureRateChange()
        {
            if (setAlert)
                DoSetAlertCaptureRate();
            else
                DoSetNormalCaptureRate();
        }

        /// <summary>
        /// Runs only on the capture thread. A stored normal sample becomes the first alert entry,
        /// then one is captured at once so the alert list starts with the state before and at the
        /// delay.
        /// </summary>
        private void DoSetAlertCaptureRate()
        {
            // do nothing if it is already alert
            if (isAlert)
                return;
            if (!string.IsNullOrEmpty(alertComment))
                Logger.Warning(alertComment);
            Logger.Debug("Set alert capture rate");

            isAlert = true;
            alertCallstacks = new CallstackList();
            CaptureCallstack = CaptureAlertCallstack;

            // first callstack is a normal one - capture it if exists
            if (latestNormalCallstack != null)
            {
                alertCallstacks.AddCallstack(latestNormalCallstack);
                latestNormalCallstack = null;
            }

            // handle immediately current trating thread
            CaptureCallstack();

            // The shorter delay takes effect on the next WaitAny.
            SetDelayBetweenCaptures(alertCaptureRate);

            // set alert timer to handle the case when there is no data samples
            if (alertMaxTimeMs != -1)
                alertTimer.Set(alertMaxTimeMs);
        }

        /// <summary>
        /// Called both for a normal-rate request and when the alert timer expires. If the timer
        /// ends the alert, setAlert stays true, so a later alert request is ignored until a normal
        /// request comes first.
        /// </summary>
        private void DoSetNormalCaptureRate()
        {
            if (!isAlert)
                return;

            alertTimer.Cancel();

            // Only non-empty lists are handed to listeners. The async path passes the list itself,
            // which is safe because alertCallstacks is replaced, not cleared.
            if (alertCallstacks is { Count: > 0 })
            {
                if (asyncDumpCallstacks)
                    DumpCallstacksAsync(alertCallstacks, alertComment);
                else
                    DumpCallstacks(alertCallstacks, alertComment);
            }

            Logger.Debug("Set normal capture rate");

            isAlert = false;
            alertCallstacks = null;
            CaptureCallstack = CaptureNormalCallstack;

            SetDelayBetweenCaptures(normalCaptureRate);
        }

        private void SetDelayBetweenCaptures(int captureRate)
        {
            // Integer division: for example, a rate of 10 gives 100 ms, a rate of 3 gives 333 ms,
            // and a rate above 1000 gives 0 ms, so capturing runs back to back.
            delayBetweenCapturesMs = 1000 / captureRate;
        }

        private void OnAlertTimer()
        {
            Logger.Debug($"Alert state continuing more than {alertMaxTimeMs}ms");
            DoSetNormalCaptureRate();
        }

        /// <summary>
        /// Captures normal callstack.
        /// </summary>
        private void CaptureNormalCallstack()
        {
            // Only the latest normal sample is kept, index 1, as a possible start for a later
            // alert.
            latestNormalCallstack = GetCallstack(1);
        }

        /// <summary>
        /// Captures the alert callstack if it is not null.
        /// </summary>
        private void CaptureAlertCallstack()
        {
            // this method also is called immediately sometimes - so check it for null
            if (alertCallstacks == null)
                return;

            // Numbering starts at 1 and follows the list position, so the first alert capture is 2
            // when a normal sample was carried over.
            var callstack = GetCallstack(alertCallstacks.Count + 1, alertComment);
            if (callstack != null)
                alertCallstacks.AddCallstack(callstack);
        }

        private ICallstack GetCallstack(int index, string comment = null)
        {
            ICallstack result;
            Stopwatch sw = null;
            if (DisplayDebugInfo)
                sw = Stopwatch.StartNew();
            try
            {
                // A ProcessFinishedException leads to null being returned, which callers must
                // handle.
                result = stackWalker.GetThreadCallstack(threadId);
            }
            catch (ProcessFinishedException)
            {
                // Debug Process finished
                return null;
            }
            finally
            {
                if (DisplayDebugInfo)
                    sw!.Stop();
            }

            result.Parameters.SetIntegerValue("CallstackIndex", index);
            if (!string.IsNullOrEmpty(comment))
                result.Parameters.SetStringValue("Comment", comment);
            if (result.Parameters.TryGetValue("ThreadSuspendTime", out var value))
                CheckThreadSuspendTime(value.AsInteger());
            if (DisplayDebugInfo)
            {
                Logger.Debug($"Callstack {index} for thread Id{result.SourceThreadId} with {result.Frames.Count} frames captured in {sw!.Elapsed.ToStringRounded()}");
                if (stackWalker.Options.CollectInternalDebugInfo)
                {
                    var info = stackWalker.DebugPrint();
                    if (!string.IsNullOrWhiteSpace(info))
                        Logger.Debug("\n" + info + "\n");
                }
            }
            return result;
        }

        /// <summary>
        /// Keeps a ring of the last 50 suspend times. Slots not yet filled stay 0, which pulls the
        /// median down until the buffer fills. The event fires on every sample while the median
        /// stays above the limit.
        /// </summary>
        private void CheckThreadSuspendTime(long threadSuspendTimeMs)
        {
            if (maxThreadSuspendTimeMs <= 0)
                return;
            threadSuspendTimes[threadSuspendTimesIndex++] = threadSuspendTimeMs;
            if (threadSuspendTimesIndex >= threadSuspendTimes.Length)
                threadSuspendTimesIndex = 0;
            var median = threadSuspendTimes.Median();
            if (median > maxThreadSuspendTimeMs)
                ThreadSuspendTimeExceededEvent?.Invoke(this, new ThreadSuspendTimeExceededEventEventArgs(median, maxThreadSuspendTimeMs));
        }

        private void DumpCallstacks(ICallstackList callstacks, string comment)
        {
            try
            {
                DumpCallstacksEvent?.Invoke(this, new DumpCallstacksEventEventArgs(callstacks, comment));
            }
            catch (Exception ex)
            {
                Logger.Error(ex);
            }
        }

        private Task DumpCallstacksAsync(ICallstackList callstacks, string comment)
        {
            // The returned task is not awaited, and DumpCallstacks logs any errors so none go
            // unobserved.
            return Task.Run(() => DumpCallstacks(callstacks, comment));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The worker thread is not stopped here; StopCapture must be called before
                // Dispose, or the loop will wait on disposed handles.
                terminateEvent.Dispose();
                isTerminatedEvent.Dispose();
                captureRateChangeEvent.Dispose();
                alertTimer.Dispose();
            }
        }

        #endregion

        #region Data

        private static readonly bool DisplayDebugInfo;

        private readonly int threadId;

        // targeted capture rate (per second)
        private readonly int normalCaptureRate;

        // targeted capture rate (per second)
        private readonly int alertCaptureRate;

        // maximum time in millisec to stay in alert state
        private readonly int alertMaxTimeMs;

        // flag - whether to call dump callstacks delegate asynchronously
        private readonly bool asyncDumpCallstacks;

        private readonly int maxThreadSuspendTimeMs;

        // stores last thread suspend times
        private readonly long[] threadSuspendTimes = new long[50];

        private readonly IStackWalker stackWalker;

        private int threadSuspendTimesIndex;

        // signals capture thread to stop
        readonly ManualResetEvent terminateEvent = new(false);

        // signals client thread
        readonly ManualResetEvent isTerminatedEvent = new(false);

        // fires when capture rate changes
        readonly AutoResetEvent captureRateChangeEvent = new(false);

        private Thread workerThread;

        // latest normal callstack that is captured in background
        private ICallstack latestNormalCallstack;

        // collected alert callstack - it exists when in alert state
        private ICallstackList alertCallstacks;

        private int delayBetweenCapturesMs;

        // it is set to system timer - and fires only when it is in alert state more than alertMaxTimeMs
        private readonly WaitableTimer alertTimer = new(false, null);

        /// <summary>
        /// current alert state
        /// </summary>
        private volatile bool isAlert;

        /// <summary>
        /// what alert state should be change to
        /// </summary>
        private volatile bool setAlert;

        private volatile string alertComment;

        private CaptureCallstackDelegate CaptureCallstack { get; set; }

        #endregion
    }
}
