/*
 * Declares the event argument classes and delegates for two profiler notifications: a dump of call
 * stacks with a comment, and a thread suspend time that went past its maximum.
 */
using System;

namespace Melnotro.Performance;

public class DumpCallstacksEventEventArgs : EventArgs {
    public DumpCallstacksEventEventArgs (ICallstackList callstacks, string comment) { Callstacks = callstacks; Comment = comment; }
    
    public ICallstackList Callstacks { get; }
    public string Comment { get; }
}

/// <summary>
/// Carries the measured suspend time and the maximum allowed, and both are fixed once the object is
/// constructed.
/// </summary>
public class ThreadSuspendTimeExceededEventEventArgs {
    public ThreadSuspendTimeExceededEventEventArgs (long threadSuspendTime, int maxThreadSuspendTime) { ThreadSuspendTime = threadSuspendTime; MaxThreadSuspendTime = maxThreadSuspendTime; }
    public long ThreadSuspendTime { get; }
    public int MaxThreadSuspendTime { get; }
}

public delegate void DumpCallstacksEventHandler (object sender, DumpCallstacksEventEventArgs e);
public delegate void ThreadSuspendTimeExceededEventHandler (object sender, ThreadSuspendTimeExceededEventEventArgs e);
