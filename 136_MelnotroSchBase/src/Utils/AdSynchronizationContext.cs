/*
 * Captures the calling thread's synchronization context as a TaskScheduler and remembers that
 * thread's id, so callers can schedule work onto it and test whether they are on it. Init must
 * first run on that thread. Once it succeeds, later calls only report whether the caller is that
 * thread. Subclasses override InitInternal to change how the context is obtained.
 */
using Melnotro.Sch.Interfaces.Core;
using NLog;

namespace Melnotro.Sch.Base.Utils
{
    public class AdSynchronizationContext : ISynchronizationContext
    {
        protected int MainThreadId { get; set; }
        public TaskScheduler SyncContext { get; protected set; }

        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public bool Init()
        {
            if (SyncContext != null)
            {
                return IsMainThread();
            }

            try
            {
                return InitInternal();
            }
            catch (InvalidOperationException)
            {
                //This SynchronizationContext is already Initiated except some command line tools
            }
            return false;
        }

        protected virtual bool InitInternal()
        {
            if (SynchronizationContext.Current == null)
            {
                return false;
            }

            SyncContext = TaskScheduler.FromCurrentSynchronizationContext();
            MainThreadId = Environment.CurrentManagedThreadId;
            Logger.Info("Main context initialized");
            return true;
        }

        public bool IsMainThread()
        {
            // Before a successful Init, every thread counts as the main thread.
            return SyncContext == null || Environment.CurrentManagedThreadId == MainThreadId;
        }
    }
}
