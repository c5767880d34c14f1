/*
 * Coordinates threads working on one project through independent primitives: a single-slot compile
 * semaphore, a recursive reader/writer lock for data access, a one-shot event signalling that
 * compilation data exists, and two case-insensitive maps of per-document events for loading and
 * closing. Each Get or Set call must be paired with its Release by the caller, since nothing here
 * pairs them. Set...Lock creates document events, and Release...Lock signals and removes them.
 * Waits happen outside the map's lock, so a releasing thread is never blocked by a waiter. The
 * wait-all methods drain a map one entry at a time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using NLog;

namespace Melnotro.Sch.Core.Model
{
    public class ProjectSynchronization
    {
        /// <summary>
        /// Count 1 and maximum 1 allow one compile at a time. It is not reentrant, and it may be
        /// released from any thread. Releasing it when it is not held throws
        /// SemaphoreFullException.
        /// </summary>
        private readonly SemaphoreSlim compileSemaphore;
        private readonly ReaderWriterLockSlim dataAccessLock;
        private readonly ManualResetEventSlim compilationInitEvent;
        private readonly Dictionary<string, ManualResetEventSlim> documentsLoadedEvents;
        private readonly Dictionary<string, ManualResetEventSlim> documentsClosedEvents;

        private readonly object documentsLoadedEventsSyncObject = new object();
        private readonly object documentsClosedEventsSyncObject = new object();
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        public ProjectSynchronization()
        {
            compileSemaphore = new SemaphoreSlim(1, 1);
            // Recursion is allowed, so a thread holding the lock may enter it again, but every
            // enter needs a matching exit on the same thread.
            dataAccessLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
            // Nothing in this class resets this event, so once it is set every later wait returns
            // at once.
            compilationInitEvent = new ManualResetEventSlim();
            documentsLoadedEvents = new Dictionary<string, ManualResetEventSlim>(StringComparer.OrdinalIgnoreCase);
            documentsClosedEvents = new Dictionary<string, ManualResetEventSlim>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// lockInfo is used only for the debug log.
        /// </summary>
        public void GetCompileLock(string lockInfo)
        {
            Logger.Debug("Compile lock... ({0}) (thId:{1})", lockInfo, Thread.CurrentThread.ManagedThreadId);
            compileSemaphore.Wait();
            Logger.Debug("            ...acquired (thId:{0})", Thread.CurrentThread.ManagedThreadId);
        }

        public void ReleaseCompileLock()
        {
            compileSemaphore.Release();
            Logger.Debug("Compiling lock released");
        }

        public void GetDataAccessReaderLock(string lockInfo)
        {
            Logger.Debug("L2 access reader lock... ({0}) (thId:{1})", lockInfo, Thread.CurrentThread.ManagedThreadId);
            // EnterReadLock blocks while another thread holds the write lock.
            dataAccessLock.EnterReadLock();
            Logger.Debug("                     ...acquired (thId:{0})", Thread.CurrentThread.ManagedThreadId);
        }

        public void ReleaseDataAccessReaderLock()
        {
            dataAccessLock.ExitReadLock();
            Logger.Debug("L2 access reader lock released");
        }

        public void GetDataAccessWriterLock(string lockInfo)
        {
            Logger.Debug("L2 access write lock... ({0}) (thId:{1})", lockInfo, Thread.CurrentThread.ManagedThreadId);
            dataAccessLock.EnterWriteLock();
            Logger.Debug("                    ...acquired (thId:{0})", Thread.CurrentThread.ManagedThreadId);
        }

        public void ReleaseDataAccessWriterLock()
        {
            dataAccessLock.ExitWriteLock();
            Logger.Debug("L2 access writer lock released");
        }

        public void WaitForCompilationData(TimeSpan timeSpan)
        {
            Logger.Debug("Wait for compilation data...");
            // The result of Wait is ignored, so a timeout and a signal look the same to the
            // caller.
            compilationInitEvent.Wait(timeSpan);
            Logger.Debug("                         ...done");
        }

        public void CompilationDataReady()
        {
            Logger.Debug("Compilation data ready...");
            compilationInitEvent.Set();
        }

        public void SetDocumentLoadingLock(string documentPath)
        {
            Logger.Debug("Document loading lock... ({0}) (thId:{1})", documentPath, Thread.CurrentThread.ManagedThreadId);

            lock (documentsLoadedEventsSyncObject)
            {
                // Calling this twice for one path keeps the first event, so a single Release ends
                // the loading state.
                if (!documentsLoadedEvents.TryGetValue(documentPath, out ManualResetEventSlim resetEvent))
                {
                    resetEvent = new ManualResetEventSlim();
                    documentsLoadedEvents.Add(documentPath, resetEvent);
                }
            }
        }

        public void ReleaseDocumentLoadingLock(string documentPath)
        {
            Logger.Debug("Release document loading lock... ({0}) (thId:{1})", documentPath, Thread.CurrentThread.ManagedThreadId);

            lock (documentsLoadedEventsSyncObject)
            {
                if (documentsLoadedEvents.TryGetValue(documentPath, out ManualResetEventSlim resetEvent))
                {
                    // The event is set before Remove so that threads already waiting on this event
                    // object wake even though it leaves the map.
                    resetEvent.Set();
                    documentsLoadedEvents.Remove(documentPath);
                }
            }
        }

        public bool WaitForDocumentLoading(string documentPath, TimeSpan timeSpan)
        {
            ManualResetEventSlim resetEvent;
            lock (documentsLoadedEventsSyncObject)
            {
                // False means there was nothing to wait for: the path is not registered or its
                // event is already signalled.
                if (!documentsLoadedEvents.TryGetValue(documentPath, out resetEvent) || resetEvent.IsSet)
                {
                    return false;
                }
            }

            Logger.Debug("Wait for document loading... ({0}) (thId:{1})", documentPath, Thread.CurrentThread.ManagedThreadId);

            // This waits outside the lock so that ReleaseDocumentLoadingLock can take the lock and
            // set the event. It returns true even if the timeout passed first.
            resetEvent.Wait(timeSpan);

            Logger.Debug("                   ...done");
            return true;
        }

        public bool IsDocumentLoading(string documentPath)
        {
            lock (documentsLoadedEventsSyncObject)
            {
                return documentsLoadedEvents.TryGetValue(documentPath, out ManualResetEventSlim resetEvent) && !resetEvent.IsSet;
            }
        }

        public void DocumentRenamed(string oldPath, string newPath)
        {
            lock (documentsLoadedEventsSyncObject)
            {
                // Only loading entries move here; closing entries keep the old path.
                if (documentsLoadedEvents.TryGetValue(oldPath, out ManualResetEventSlim resetEvent))
                {
                    // The event moves from the old key to the new one; Add throws if
                    // the new path is already present.
                    documentsLoadedEvents.Remove(oldPath);
                    documentsLoadedEvents.Add(newPath, resetEvent);
                }
            }
        }

        public bool WaitForAllDocumentsLoad(CancellationToken token)
        {
            bool waited = false;
            while (true)
            {
                string documentKey;
                ManualResetEventSlim resetEvent;
                lock (documentsLoadedEventsSyncObject)
                {
                    // Returns true if it had to wait for at least one unsignalled document, and
                    // false if the map was already empty.
                    if (documentsLoadedEvents.Count == 0)
                    {
                        return waited;
                    }

                    (documentKey, resetEvent) = documentsLoadedEvents.First();
                }

                if (!resetEvent.IsSet)
                {
                    waited = true;
                    Logger.Debug("Wait for document loading... ({0}) (thId:{1})", documentKey, Thread.CurrentThread.ManagedThreadId);
                    // Wait(token) throws OperationCanceledException if the token is cancelled
                    // during the wait.
                    resetEvent.Wait(token);
                    Logger.Debug("                         ...done");
                }

                lock (documentsLoadedEventsSyncObject)
                {
                    // Removal is needed whether or not the event was set here, otherwise First
                    // would keep returning the same entry. Removing a key that Release already
                    // removed does nothing.
                    documentsLoadedEvents.Remove(documentKey);
                }

                // This is reached when cancellation is seen after a completed or skipped wait. It
                // ends with false even if entries remain.
                if (token.IsCancellationRequested)
                {
                    return false;
                }
            }
        }

        public void SetDocumentClosingLock(string documentPath)
        {
            Logger.Debug("Document closing lock... ({0}) (thId:{1})", documentPath, Thread.CurrentThread.ManagedThreadId);

            lock (documentsClosedEventsSyncObject)
            {
                if (!documentsClosedEvents.TryGetValue(documentPath, out ManualResetEventSlim resetEvent))
                {
                    resetEvent = new ManualResetEventSlim();
                    documentsClosedEvents.Add(documentPath, resetEvent);
                }
            }
        }

        public void ReleaseDocumentClosingLock(string documentPath)
        {
            Logger.Debug("Release document closing lock... ({0}) (thId:{1})", documentPath, Thread.CurrentThread.ManagedThreadId);

            lock (documentsClosedEventsSyncObject)
            {
                if (documentsClosedEvents.TryGetValue(documentPath, out ManualResetEventSlim resetEvent))
                {
                    resetEvent.Set();
                    documentsClosedEvents.Remove(documentPath);
                }
            }
        }

        public void WaitForAllDocumentsClosure(TimeSpan timeSpan)
        {
            while (true)
            {
                string documentKey;
                ManualResetEventSlim resetEvent;
                lock (documentsClosedEventsSyncObject)
                {
                    if (documentsClosedEvents.Count == 0)
                    {
                        return;
                    }

                    (documentKey, resetEvent) = documentsClosedEvents.First();
                }

                // An unsignalled entry is waited on but not removed. The next pass finds it again
                // and removes it only once it is set.
                if (!resetEvent.IsSet)
                {
                    Stopwatch stopwatch = Stopwatch.StartNew();
                    Logger.Debug("Wait for document closing... ({0}) (thId:{1})", documentKey, Thread.CurrentThread.ManagedThreadId);
                    resetEvent.Wait(timeSpan);
                    Logger.Debug("                         ...done");
                    // The timeout is one budget shared by all documents: with 10 s and a first
                    // wait of 4 s, 6 s remain for the rest.
                    timeSpan -= stopwatch.Elapsed;
                }
                else
                {
                    lock (documentsClosedEventsSyncObject)
                    {
                        documentsClosedEvents.Remove(documentKey);
                    }
                }

                // The loop stops once the budget is used up, even if entries remain. Passes that
                // only remove already-set entries spend no budget.
                if (timeSpan <= TimeSpan.Zero)
                {
                    return;
                }
            }
        }
    }
}
