using System.Threading.Tasks;

namespace Melnotro.Performance;

/// <summary>
/// Tells whether a report came from the monitor or from the profiler.
/// </summary>
public enum PerformanceReportSource {
    Monitor,
    Profiler
}

public interface IStackWalker {
    IStackWalkerOptions Options { get; }

    void Prepare ();
    Task PrepareAsync ();

    /// <summary>
    /// Hands back the preparation work as a task without waiting on it here.
    /// </summary>
    Task CreatePrepareTask ();

    /// <summary>
    /// Prepare should run first so the walker is set up before stacks are taken.
    /// </summary>
    ICallstack GetThreadCallstack (int threadId);

    // Use readyToRun flag to enable stackwalking optimization allowing to skip to next ILFrame in the stack. See more at:
    // https://github.com/dotnet/diagnostics/blob/main/documentation/design-docs/stackwalking-in-process-in-windows.md
    ICallstack GetThreadCallstack (int threadId, nint context, bool readyToRun = false);

    // Debug diagnostics info
    // NOTE:  Don't call this from the thread you are trying to debug
    string DebugPrint ();
}
