using System.Diagnostics;

namespace ConstraintsManager.Contracts;

/// <summary>
/// The log of the Constraints Manager: errors are written to the trace listeners of the process.
/// </summary>
public static class Logger
{
    private static readonly object Sync = new();
    private static bool initialized;

    /// <summary>The log file Initialize adds to the trace listeners, in the user's temp folder.</summary>
    public static string LogFilePath { get; } =
        System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ConstraintsManager.log");

    /// <summary>
    /// Adds the log file to the trace listeners once per process (the module calls it when the
    /// host creates it); later calls do nothing.
    /// </summary>
    public static void Initialize()
    {
        lock (Sync)
        {
            if (initialized)
            {
                return;
            }

            initialized = true;
            Trace.Listeners.Add(new TextWriterTraceListener(LogFilePath, "ConstraintsManager"));
            Trace.AutoFlush = true;
        }
    }

    public static void Error(Exception exception)
    {
        Trace.TraceError(exception?.ToString());
    }

    public static void Error(string message)
    {
        Trace.TraceError(message);
    }
}
