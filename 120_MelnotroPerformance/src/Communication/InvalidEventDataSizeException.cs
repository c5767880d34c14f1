using System;

namespace Melnotro.Performance.Communication;

/// <summary>
/// Exception thrown if the performance event structure is invalid.
/// </summary>
public sealed class InvalidEventDataSizeException : Exception
{
    public InvalidEventDataSizeException()
        : base("Invalid event data size.")
    {
    }
}
