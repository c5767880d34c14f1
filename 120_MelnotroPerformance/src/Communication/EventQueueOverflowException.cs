using System;

namespace Melnotro.Performance.Communication;

/// <summary>
/// Exception thrown if the performance queue is full.
/// </summary>
public sealed class EventQueueOverflowException : Exception
{
    public EventQueueOverflowException()
        : base("Event queue is full.")
    {
    }
}
