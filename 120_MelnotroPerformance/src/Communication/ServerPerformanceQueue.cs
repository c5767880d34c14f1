/*
 * The server side of the memory-mapped queue: it creates the named objects and removes events from
 * the head. Initialize creates the mapped file with CreateNew, which fails if a file with that
 * name already exists, and writes an empty header before releasing the lock mutex. TryDequeue
 * reads the head event under the lock, moves HeadOffset to that event's footer link, and clears
 * the "event exists" handle once head equals tail. EnableEnqueue holds the enabled mutex for as
 * long as the server listens, and DisableEnqueue releases it on the same thread.
 */
using System.IO.MemoryMappedFiles;
using System.Threading;

namespace Melnotro.Performance.Communication;

internal sealed class ServerPerformanceQueue<T>(string queueName)
    : PerformanceQueue<T>(queueName), IServerPerformanceQueue<T>
    where T : struct
{
    public bool TryDequeue(out T performanceEvent, out int timeSendMs)
    {
        EnsureInitialized();

        using IDisposable? _ = GetQueueLock();

        // A null lock means the queue is not initialized, so the method reports no event.
        if (_ is null)
        {
            performanceEvent = default;
            timeSendMs = 0;
            return false;
        }

        QueueHeader header = ReadQueueHeader();

        if (IsQueueEmpty(header))
        {    
            performanceEvent = default;
            timeSendMs = 0;
            return false;
        }

        ReadEvent(
            header.HeadOffset,
            out EventHeader eventHeader,
            out EventFooter eventFooter,
            out performanceEvent);

        timeSendMs = eventHeader.TimeSendMs;

        // The `with` expression makes a modified copy of the header, which takes effect only once
        // WriteQueueHeader stores it.
        header = header with { HeadOffset = eventFooter.NextEventOffset };

        WriteQueueHeader(ref header);

        // Reset only after the queue is drained, so waiters block until the handle is set again.
        if (IsQueueEmpty(header))
        {
            eventExists!.Reset();
        }
            
        return true;
    }
        
    public void EnableEnqueue()
    {
        EnsureInitialized();

        try
        {
            queueEnabledMutex!.WaitOne();
        }
        catch (AbandonedMutexException)
        { }
    }
    
    public void DisableEnqueue()
    {
        queueEnabledMutex!.ReleaseMutex();
    }

    protected override bool Initialize()
    {
        // Requested as initially owned, so the header is written while this process holds the
        // lock.
        queueMutex = new Mutex(true, mutexName);

        try
        {
            queueEnabledMutex = new Mutex(false, enabledMutexName);
                
            // The mapped size is QueueHeaderSize plus 1,048,576 bytes, with the header first.
            queueFile = MemoryMappedFile.CreateNew(
                mappedFileName,
                QueueHeaderSize + QueueCapacity);

            queueHeaderAccessor = queueFile.CreateViewAccessor(
                0,
                QueueHeaderSize);

            // The body view starts just after the header, so event offsets begin at 0.
            queueBodyAccessor = queueFile.CreateViewAccessor(
                QueueHeaderSize,
                QueueCapacity);

            eventExists = new EventWaitHandle(
                false,
                EventResetMode.ManualReset,
                eventExistsName);

            QueueHeader header = new(0, 0);
            WriteQueueHeader(ref header);

            return true;
        }
        finally
        {
            // In the finally block, so the lock is released even when creating a later object
            // throws.
            queueMutex.ReleaseMutex();
        }
    }
}
