using Melnotro.Performance.Contracts;
using System;
using System.IO.MemoryMappedFiles;
using System.Linq;
using System.Threading;

namespace Melnotro.Performance.Communication;

/// <summary>
/// Performance queue for the client to write over
/// </summary>
internal sealed class ClientPerformanceQueue<T> : PerformanceQueue<T>, IClientPerformanceQueue<T>
    where T : struct
{
    public ClientPerformanceQueue(string queueName)
        : base(queueName)
    {
    }

    /// <summary>
    /// Returns false when the queue is not initialised, the session is closed, or the lock is gone.
    /// Throws EventQueueOverflowException when there is no room.
    /// </summary>
    public bool Enqueue(ref T performanceEvent)
    {
        EnsureInitialized();

        if (!IsEnqueueEnabled())
        {
            // The session has been closed and queue is no longer active.
            return false;
        }

        var mutex = GetQueueLock();
        if (mutex == null)
        {
            // No disposing here: mutex was already disposed.
            return false;
        }

        using (mutex)
        {
            var now = Environment.TickCount;

            var header = ReadQueueHeader();
            var newEventOffset = GetNewEventOffset(ref header, EventTotalSize);
            var nextEventOffset = newEventOffset + EventTotalSize;

            // Events form a linked list through their footers, so the previous event has to point
            // to the new event, which may have wrapped to offset 0.
            if (!IsQueueEmpty(header))
            {
                // Update prev footer with the current offset
                var prevFooterOffset = header.TailOffset - EventFooterSize;
                var prevFooter = ReadEventFooter(prevFooterOffset);
                prevFooter.NextEventOffset = newEventOffset;
                WriteEventFooter(prevFooterOffset, ref prevFooter);
            }

            // Write event
            EventHeader newEventHeader = new EventHeader(EventDataSize, now);
            EventFooter newEventFooter = new EventFooter(nextEventOffset);

            WriteEvent(newEventOffset, ref newEventHeader, ref newEventFooter, ref performanceEvent);

            // Update header
            header.TailOffset = nextEventOffset;
            // The header is written after the event so that a reader never sees a tail pointing at
            // unwritten data.
            WriteQueueHeader(ref header);


            // Notify any waiting observers
            eventExists.Set();
        }
        return true;
    }

    /// <summary>
    /// The server holds the enabled mutex while the session is live. Getting it, or finding it
    /// abandoned, means the session has ended, and the mutex is then released at once.
    /// </summary>
    private bool IsEnqueueEnabled()
    {
        if (!IsInitialized)
        {
            return false;
        }

        bool hasMutex;
        try
        {
            hasMutex = queueEnabledMutex.WaitOne(0);
        }
        catch (AbandonedMutexException)
        {
            // If mutex has been abandoned, the session is finished.
            hasMutex = true;
        }

        if (hasMutex)
        {
            queueEnabledMutex.ReleaseMutex();
        }
        return !hasMutex;
    }

    /// <summary>
    /// The tail is never allowed to catch up with the head, because equal offsets mean an empty
    /// queue.
    /// </summary>
    private long GetNewEventOffset(ref QueueHeader header, int eventSize)
    {
        if (header.TailOffset > header.HeadOffset)
        {
            // Space is available to the end of FIFO
            if (header.TailOffset + eventSize <= QueueCapacity)
            {
                return header.TailOffset;
            }

            // Not enough space till queue end, try to start from the beginning.
            if (eventSize >= header.HeadOffset)
            {
                throw new EventQueueOverflowException();
            }

            return 0;
        }

        if (header.TailOffset < header.HeadOffset)
        {
            // Space is available between tail and head
            if (header.TailOffset + eventSize >= header.HeadOffset)
            {
                throw new EventQueueOverflowException();
            }

            return header.TailOffset;
        }

        // Empty queue, reset the boundaries to zero.
        header.HeadOffset = 0;
        header.TailOffset = 0;
        return 0;
    }


    /// <summary>
    /// Returns false when the server's mutex does not exist, cannot be taken within 30 seconds, or
    /// was abandoned.
    /// </summary>
    protected override bool Initialize()
    {
        if (!Mutex.TryOpenExisting(mutexName, out queueMutex))
        {
            return false;
        }

        // The server acquires the lock before constructing MemoryMappedFile.
        // If the file is no longer there, then the server has finished its work or crashed.
        try
        {
            if (!queueMutex.WaitOne(30000))
            {
                queueMutex.Dispose();
                queueMutex = null;
                return false;
            }
        }
        catch (AbandonedMutexException)
        {
            queueMutex?.Dispose();
            queueMutex = null;
            return false;
        }

        try
        {
            queueEnabledMutex = Mutex.OpenExisting(enabledMutexName);
            queueFile = MemoryMappedFile.OpenExisting(mappedFileName);
            queueHeaderAccessor = queueFile.CreateViewAccessor(0, QueueHeaderSize);
            queueBodyAccessor = queueFile.CreateViewAccessor(QueueHeaderSize, QueueCapacity);
            eventExists = EventWaitHandle.OpenExisting(eventExistsName);
            return true;
        }
        finally
        {
            queueMutex.ReleaseMutex();
        }
    }
}
