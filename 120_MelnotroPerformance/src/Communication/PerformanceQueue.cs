/*
 * Defines the layout of a named, memory-mapped event queue shared between processes, and the
 * low-level helpers that read and write it. The mapped file holds a QueueHeader with head and tail
 * offsets, followed by a body of QueueCapacity bytes. Each event in the body is an EventHeader,
 * the T payload and an EventFooter that links to the next event's offset. The names of the lock
 * mutex, the enabled mutex, the mapped file and the "event exists" wait handle are all derived
 * from one queue name, so every process opens the same objects. Derived classes create these
 * objects in Initialize, which EnsureInitialized calls lazily. The read and write helpers take no
 * lock themselves.
 */
using System.IO.MemoryMappedFiles;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Melnotro.Performance.Communication;

internal static class PerformanceQueue
{
    public static string GetQueueName(string sessionId)
    {
        // For example, session id "abc" gives "PerformanceQueue_abc".
        return $"PerformanceQueue_{sessionId}";
    }
}

internal abstract class PerformanceQueue<T> : Disposable
    where T : struct
{
    /// <summary>
    /// The body size, 1,048,576 bytes, not counting the QueueHeader in front of it.
    /// </summary>
    protected const long QueueCapacity = 1024 * 1024;
        
    protected static readonly int QueueHeaderSize =
        Unsafe.SizeOf<QueueHeader>();
        
    protected static readonly int EventHeaderSize =
        Unsafe.SizeOf<EventHeader>();
        
    protected static readonly int EventFooterSize =
        Unsafe.SizeOf<EventFooter>();
        
    protected static readonly int EventDataSize =
        Unsafe.SizeOf<T>();

    /// <summary>
    /// EventHeader holds two ints (8 bytes) and EventFooter holds one long (8 bytes), so a 16-byte
    /// T gives a total of 32 bytes.
    /// </summary>
    protected static readonly int EventTotalSize =
        EventHeaderSize + EventDataSize + EventFooterSize;
        
    protected readonly string queueName;
    protected readonly string mutexName;
    protected readonly string enabledMutexName;
    protected readonly string mappedFileName;
    protected readonly string eventExistsName;

    protected Mutex? queueMutex;

    protected Mutex? queueEnabledMutex;

    protected EventWaitHandle? eventExists;

    protected MemoryMappedFile? queueFile;

    protected MemoryMappedViewAccessor? queueHeaderAccessor;

    protected MemoryMappedViewAccessor? queueBodyAccessor;
        
    protected abstract bool Initialize();

    protected PerformanceQueue(string queueName)
    {
        this.queueName = queueName;

        // Rejects a T so large that even one event could not fit in the body.
        if (EventTotalSize > QueueCapacity)
        {
            throw new Exception(
                "Event size cannot be larger than queue capacity."
            );
        }

        // For example, "PerformanceQueue_abc" gives "PerformanceQueue_abc_Lock"; every process
        // that uses the same base name gets the same OS objects.
        mutexName = $"{queueName}_Lock";
        enabledMutexName = $"{queueName}_Enabled";
        mappedFileName = $"{queueName}_File";
        eventExistsName = $"{queueName}_EventExists";
    }
    
    public WaitHandle Handle
    {
        get
        {
            // Initializes lazily, so a waiter can get the handle before any dequeue has happened.
            EnsureInitialized();
            return eventExists!;
        }
    }

    /// <summary>
    /// Returns null when the queue is not initialized, and callers treat that as "queue
    /// unavailable". Disposing the returned lock releases the mutex.
    /// </summary>
    protected IDisposable? GetQueueLock()
    {
        if (!IsInitialized)
        {
            return null;
        }

        IDisposable locker = new MutexLock(queueMutex!);
        return locker;
    }

    protected void EnsureInitialized()
    {
        // If Initialize returns false or throws, IsInitialized stays false and the next call tries
        // again.
        if (!IsInitialized)
        {
            IsInitialized = Initialize();
        }
    }

    protected bool IsInitialized { get; private set; }

    /// <summary>
    /// Offsets are relative to the start of the body view; equal offsets mean the queue is empty.
    /// </summary>
    protected struct QueueHeader(long headOffset, long tailOffset)
    {
        public long HeadOffset = headOffset;
        public long TailOffset = tailOffset;
    }
        
    protected readonly struct EventHeader(int dataSize, int timeSendMs)
    {
        public readonly int DataSize = dataSize;
        public readonly int TimeSendMs = timeSendMs;
    }

    protected struct EventFooter(long nextEventOffset)
    {
        public long NextEventOffset = nextEventOffset;
    }

    protected bool IsQueueEmpty(in QueueHeader header)
    {
        return header.HeadOffset == header.TailOffset;
    }

    protected QueueHeader ReadQueueHeader()
    {
        queueHeaderAccessor!.Read(0, out QueueHeader header);
        return header;
    }

    protected void WriteQueueHeader(ref QueueHeader header)
    {
        queueHeaderAccessor!.Write(0, ref header);
    }
        
    /// <summary>
    /// Reads the three parts one after another. For a 16-byte T at offset 64, the header is at 64,
    /// the data at 72 and the footer at 88. The size check throws before the payload is read when
    /// the stored size does not match this process's T.
    /// </summary>
    protected void ReadEvent(long offset,
        out EventHeader header,
        out EventFooter footer,
        out T data)
    {
        queueBodyAccessor!.Read(offset, out header);

        if (header.DataSize != EventDataSize)
        {
            throw new InvalidEventDataSizeException();
        }

        queueBodyAccessor.Read(
            offset + EventHeaderSize,
            out data);

        queueBodyAccessor.Read(
            offset + EventHeaderSize + EventDataSize,
            out footer);
    }
        
    protected void WriteEvent(long offset,
        ref EventHeader header,
        ref EventFooter footer,
        ref T data)
    {
        // Refuses to write an event whose declared payload size differs from T's size, so readers
        // can rely on DataSize.
        if (header.DataSize != EventDataSize)
        {
            throw new InvalidEventDataSizeException();
        }

        queueBodyAccessor!.Write(offset, ref header);

        queueBodyAccessor.Write(
            offset + EventHeaderSize,
            ref data);

        queueBodyAccessor.Write(
            offset + EventHeaderSize + EventDataSize,
            ref footer);
    }

    protected EventFooter ReadEventFooter(long offset)
    {
        queueBodyAccessor!.Read(offset, out EventFooter footer);
        return footer;
    }
        
    protected void WriteEventFooter(
        long offset,
        ref EventFooter footer)
    {
        queueBodyAccessor!.Write(offset, ref footer);
    }

    #region IDisposable

    /// <summary>
    /// Each field is null-checked because initialization may have failed partway or may never have
    /// run.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            queueMutex?.Dispose();
            queueEnabledMutex?.Dispose();
            eventExists?.Dispose();
            queueFile?.Dispose();
            queueHeaderAccessor?.Dispose();
            queueBodyAccessor?.Dispose();
        }
    }
        
    #endregion

    /// <summary>
    /// Takes the mutex in the constructor and releases it in Dispose; both must run on the same
    /// thread, since a Mutex is owned by the thread that acquired it.
    /// </summary>
    private readonly struct MutexLock : IDisposable
    {
        private readonly Mutex mutex;

        public MutexLock(Mutex mutex)
        {
            this.mutex = mutex;

            try
            {
                mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            { }
        }

        public void Dispose()
        {
            mutex.ReleaseMutex();
        }
    }
}
