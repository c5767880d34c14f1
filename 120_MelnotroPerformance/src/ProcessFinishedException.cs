namespace Melnotro.Performance;

/// <summary>
/// Thrown when a process that is being examined has already exited.
/// </summary>
public sealed class ProcessFinishedException : Exception
{
    public ProcessFinishedException(int processId)
        : base($"Process {processId} has finished.")
    {
        ProcessId = processId;
    }

    public int ProcessId { get; }
}
