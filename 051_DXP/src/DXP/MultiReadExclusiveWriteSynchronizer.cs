/*
 * Wraps ReaderWriterLock in a reentrant Begin/End API for shared reads and exclusive writes.
 * Per-thread read and write counters record how deeply the calling thread is nested. Only the
 * outermost BeginWrite takes the writer lock, and only the matching outermost EndWrite gives it
 * back. A thread that already holds a read lock is upgraded rather than blocked against itself. A
 * thread-local cookie carries the upgrade state from BeginWrite to EndWrite, so the same thread
 * must call both.
 */
using System.Threading;

namespace DXP
{
    public class MultiReadExclusiveWriteSynchronizer
    {
        /// <summary>
        /// Counts on this thread only, so nesting depth never mixes between threads.
        /// </summary>
        private readonly ThreadLocal<int> readCount;
        private readonly ThreadLocal<int> writeCount;
        private readonly ThreadLocal<LockCookie> cookie;

        private readonly ReaderWriterLock rwLock;

        public MultiReadExclusiveWriteSynchronizer()
        {
            this.readCount = new ThreadLocal<int>();
            this.writeCount = new ThreadLocal<int>();
            this.cookie = new ThreadLocal<LockCookie>();

            this.rwLock = new ReaderWriterLock();
        }

        public void BeginRead()
        {
            // -1 means wait without a timeout; every BeginRead takes the reader lock again, so
            // each needs its own EndRead.
            this.rwLock.AcquireReaderLock(-1);
            this.readCount.Value++;
        }

        public void EndRead()
        {
            // Rejects an EndRead on a thread that has no open read.
            if (this.readCount.Value == 0)
                throw new System.InvalidOperationException("Unmatched EndRead");
            this.rwLock.ReleaseReaderLock();
            this.readCount.Value--;
        }

        public void BeginWrite()
        {
            // Only the outermost BeginWrite touches the lock; nested calls just raise the counter.
            if (this.writeCount.Value == 0)
            {
                if (this.readCount.Value > 0)
                {
                    // upgrade to writer lock needed
                    this.cookie.Value = this.rwLock.UpgradeToWriterLock(-1);
                }
                else
                {
                    // simple writer lock
                    this.rwLock.AcquireWriterLock(-1);
                }
            }
            this.writeCount.Value++;
        }

        public void EndWrite()
        {
            if (this.writeCount.Value == 0)
                throw new System.InvalidOperationException("Unmatched EndWrite");
            // Only the last EndWrite releases the lock: it downgrades back to the reader lock when
            // reads are still open on this thread, and otherwise releases the writer lock.
            if (this.writeCount.Value == 1)
            {
                if (this.readCount.Value > 0)
                {
                    // DowngradeFromWriterLock takes the cookie by ref, so the value is copied out
                    // of the thread-local and written back.
                    LockCookie tmpCookie = this.cookie.Value;
                    this.rwLock.DowngradeFromWriterLock(ref tmpCookie);
                    this.cookie.Value = tmpCookie;
                }
                else
                {
                    this.rwLock.ReleaseWriterLock();
                }
            }
            this.writeCount.Value--;
        }
    }
}
